/*
 * Renders a ship off-screen twice, once lit for day and once for night, and stores both images in
 * a BakeShipData along with the ship's bounds. The output size in pixels is how large the ship's
 * bounds appear through the main camera, and the capture camera's orthographic view is fitted to
 * those bounds. The day image also becomes the UI sprite of the "ShipObject" item. BakeShip's
 * Awake must run before bake is called, because bake reads the camera from the static instance.
 */
using UnityEngine;


public class BakeShipData {

	public bool finished;

	public Texture2D dayTex;
	
	public Texture2D nightTex;
	
	public Bounds bounds;

}

public class BakeShip : MonoBehaviour
{


	private static BakeShip instance;
	
	void Awake () {

		instance = this;

	}


	public static void bake (Ship ship, BakeShipData data) {

		// Remember the active render texture so it can be restored after each ReadPixels, which
		// reads from whatever texture is active.
		RenderTexture actual = RenderTexture.active;

		Camera camera = instance.GetComponent<Camera>();

		data.bounds = ship.getBounds ();

		Camera cam = MainCamera.get ().GetComponent<Camera> ();

		// Pixel width is the horizontal distance between the projected bounds corners, truncated.
		// For example, if min projects to x=100 and max to x=400, the texture is 300 pixels wide.
		int width =(int)(cam.WorldToScreenPoint (data.bounds.max).x - cam.WorldToScreenPoint (data.bounds.min).x);

		int height =(int)(cam.WorldToScreenPoint (data.bounds.max).y - cam.WorldToScreenPoint (data.bounds.min).y);

		// Centre the camera on the bounds, one unit back along z, so the ship lies in front of it.
		camera.transform.position = data.bounds.center - Vector3.forward;

		// An orthographic size equal to half the bounds height makes the ship's full height fill
		// the texture vertically.
		camera.orthographicSize = data.bounds.extents.y;

		RenderTexture renderTex = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32);

		camera.targetTexture = renderTex;

		Shader.SetGlobalColor ("_LightColor", Color.white);

		Shader.SetGlobalFloat ("_Night", 0.0f);

		camera.backgroundColor = new Color (0, 0, 0, 0);

		camera.Render ();

		data.dayTex = new Texture2D(width, height, TextureFormat.RGBA32, false);

		// ReadPixels copies from RenderTexture.active, so the new render must be made active
		// first.
		RenderTexture.active = renderTex;

		data.dayTex.ReadPixels(new Rect(0, 0, width, height), 0, 0);

		data.dayTex.Apply();

		RenderTexture.active = actual;

		Destroy (renderTex);

		renderTex = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32);

		camera.targetTexture = renderTex;

		Shader.SetGlobalColor ("_LightColor", Color.black);
		
		Shader.SetGlobalFloat ("_Night", 1.0f);

		camera.backgroundColor = new Color (0, 0, 0, 0);

		camera.Render ();

		data.nightTex = new Texture2D(width, height, TextureFormat.RGBA32, false);

		RenderTexture.active = renderTex;

		data.nightTex.ReadPixels(new Rect(0, 0, width, height), 0, 0);

		data.nightTex.Apply();

		RenderTexture.active = actual;

		camera.targetTexture = null;

		Destroy (renderTex);

		// Ships.Update polls this flag to learn that both textures are ready.
		data.finished = true;


		float scale = 0.3f;

		Vector3 shipSize = new Vector3 (data.bounds.size.x, data.bounds.size.y, 1.0f) * scale;

		// Pixels-per-unit is width divided by 30% of the bounds width, so the sprite shows at 30%
		// of the ship's world size. For example, 300 px over bounds 10 wide gives 300 / 3 = 100,
		// which makes a sprite 3 units wide.
		ItemsAttrs.get ("ShipObject").spriteUI = Sprite.Create (data.dayTex, new Rect(0, 0, data.dayTex.width, data.dayTex.height), Vector2.one * 0.5f, ((float)width) / shipSize.x);

	}

}
