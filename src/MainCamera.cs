/*
 * Moves and zooms an orthographic camera from keyboard axes, touch pinches and scroll input, and
 * keeps its view inside a rectangle of world bounds. Input reaches the camera through the static
 * drag, scroll and setZoom entry points, which work on the single instance registered in Awake.
 * FixedUpdate turns the stored move request into a smoothed speed, and Update applies that speed
 * each frame. After that, limitCheck pushes the camera back inside the limits and shrinks the
 * orthographic size when the view is larger than the bounds. moveToPos switches to steering toward
 * a target point until unlockMove is called, and limit clamping is skipped while that lock is
 * held.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {

	public float sensitivity;
	public float dragSmooth;
	public float moveSmooth;

	public float PCSize;

	public  Renderer visibleArea;

	/// <summary>
	/// Starts as an infinite box, so limitCheck never moves or zooms the camera until set supplies
	/// real bounds.
	/// </summary>
	Bounds limits;
	static MainCamera instance;
	Vector2 speed;
	/// <summary>
	/// size is the reference for zoom clamping: scroll and setZoom keep the orthographic size
	/// within 75% to 125% of it.
	/// </summary>
	float startSize, size;
	Vector2 moveTo;
	bool lockMove;
	Camera cam;
	Vector2 move;

	/// <summary>
	/// Pinch state is static because drag is static; touchDistance and startTouchSize are captured
	/// on the first frame two fingers are down.
	/// </summary>
	static float touchDistance;
	static float startTouchSize;
	static bool dualTouch;

	void Awake(){
		instance = this;
		cam = GetComponent<Camera> ();
		startSize = cam.orthographicSize;
		limits = new Bounds (Vector3.zero, Vector3.one * float.PositiveInfinity);
		setSize(startSize);
	}

	void Update () {
		// speed is in world units per second; FixedUpdate recomputes it and this line integrates
		// it per rendered frame.
		transform.position += (Vector3)speed * Time.deltaTime;		
		if (Input.touchCount != 2)
			dualTouch = false;

		// Axes are negated to match the sign flip in FixedUpdate, where speed follows -move, so
		// pressing right moves the view right.
		Vector2 key = new Vector2 (-Input.GetAxisRaw ("Horizontal"), -Input.GetAxisRaw ("Vertical"));
		if (LockShortcut.isLock()) {
			key = Vector2.zero;
		}
		if (key.sqrMagnitude > 0) {
			// The factor of 10 scales a unit axis value to the size of a drag delta before it
			// enters the same move path.
			drag (key * 10); 
		}
		if(!lockMove)
			limitCheck ();
	}

	/// <summary>
	/// Measures the visible world width and height at the depth of the bounds centre by projecting
	/// viewport corners, then clamps each axis separately. If the view is wider than the bounds on
	/// an axis, the camera is centred on that axis and a shrink ratio is kept. Example: bounds 20
	/// wide and view 25 wide gives zoom 0.8. The smaller ratio of the two axes is applied to
	/// orthographicSize at the end, so the clamped view fits on the next pass.
	/// </summary>
	void limitCheck(){
		Bounds bounds = limits;

		float width = Mathf.Abs(cam.ViewportToWorldPoint(Vector3.forward * (bounds.center.z - transform.position.z)).x
			- cam.ViewportToWorldPoint(Vector3.right + Vector3.forward * (bounds.center.z - transform.position.z)).x);

		float height = Mathf.Abs(cam.ViewportToWorldPoint(Vector3.forward * (bounds.center.z - transform.position.z)).y
			- cam.ViewportToWorldPoint(Vector3.up + Vector3.forward * (bounds.center.z - transform.position.z)).y);

		float zoom = 1;
		if (width > bounds.size.x) {
			transform.position = Vector3.right * bounds.center.x + transform.position.y * Vector3.up +transform.position.z * Vector3.forward;
			zoom = Mathf.Min (zoom, bounds.size.x/width);
		} else {
			// The view fits on this axis, so the camera is shifted just enough that the left or
			// right edge sits on the bound.
			if (transform.position.x - width * 0.5f < bounds.min.x) {
				transform.position = Vector3.right * (bounds.min.x + width * 0.5f) + transform.position.y * Vector3.up + transform.position.z * Vector3.forward;
			}
			if (transform.position.x + width * 0.5f > bounds.max.x) {
				transform.position = Vector3.right * (bounds.max.x - width * 0.5f) + transform.position.y * Vector3.up + transform.position.z * Vector3.forward;
			}
		}

		if (height > bounds.size.y) {
			transform.position = Vector3.up * bounds.center.y + transform.position.x * Vector3.right +transform.position.z * Vector3.forward;
			zoom = Mathf.Min (zoom, bounds.size.y/height);
		} else {
			if (transform.position.y - height * 0.5f < bounds.min.y) {
				transform.position = transform.position.x * Vector3.right + Vector3.up * (bounds.min.y + height * 0.5f) + transform.position.z * Vector3.forward;
			}
			if (transform.position.y + height * 0.5f > bounds.max.y) {
				transform.position = transform.position.x * Vector3.right + Vector3.up * (bounds.max.y- height * 0.5f)+ transform.position.z * Vector3.forward;
			}
		}
		cam.orthographicSize *= zoom;
	}

	void FixedUpdate(){
		if (!lockMove) {
			// Exponential smoothing toward -move*sensitivity. With dragSmooth 4, speed 0 and
			// target 10, the first step gives 2.5, then 4.375. move is cleared afterwards, so the
			// camera glides to a stop unless drag is called again before the next step.
			speed += (-move * sensitivity - speed) / dragSmooth;		
			move = Vector2.zero;
		} else {
			// The speed is proportional to the remaining distance, so the camera slows as it nears
			// moveTo and never overshoots.
			speed = (moveTo - (Vector2)instance.transform.position) / moveSmooth;
		}
	}

	/// <summary>
	/// Replaces the bounds, optionally jumps to their centre keeping z, and drops any momentum
	/// before clamping; does nothing before Awake has run.
	/// </summary>
	public static void set(Bounds l, bool teleport = true){
		if (instance != null) {
			instance.limits = l;
			if (teleport)
				instance.transform.position = new Vector3 (l.center.x, l.center.y, instance.transform.position.z);
			instance.speed = Vector2.zero;
			instance.limitCheck ();
		}
	}

	/// <summary>
	/// Sets the zoom reference and the current size together. It uses instance without a null
	/// check, so it needs Awake to have run.
	/// </summary>
	public static void setSize(float s){
		instance.size = s;
		instance.cam.orthographicSize = s;
		instance.limitCheck ();
	}

	public static float getSize(){
		return instance.cam.orthographicSize;
	}

	public static void resetSize(){
		if (instance != null) {
			instance.size = instance.startSize;
			instance.cam.orthographicSize = instance.startSize;
			instance.limitCheck ();
		}
	}

	/// <summary>
	/// With two touches, the first frame records the finger distance and size, and later frames
	/// divide that size by the spread ratio. Example: 200 px growing to 400 px gives ratio 2, so
	/// the size halves before clamping. With any other touch count, v becomes the move request for
	/// FixedUpdate.
	/// </summary>
	public static void drag(Vector2 v){
		if (Input.touchCount == 2) {
			Touch touch1 = Input.GetTouch (0);
			Touch touch2 = Input.GetTouch (1);
			if (!dualTouch) {
				touchDistance = Vector2.Distance (touch1.position, touch2.position);
				startTouchSize = getSize ();
				dualTouch = true;
			} else {
				float d = Vector2.Distance (touch1.position, touch2.position);
				float zoom = d/touchDistance;
				setZoom(startTouchSize / zoom);
			}
		} else {
			dualTouch = false;
			instance.move = v;
		}
	}

	public static void scroll(Vector2 scroll){
		// Example: with size 5 the range is 3.75 to 6.25, and a scroll.y of 2 lowers the
		// orthographic size by 0.5.
		instance.cam.orthographicSize = Mathf.Clamp (instance.cam.orthographicSize - scroll.y*.25f, instance.size*0.75f, instance.size* 1.25f);
		instance.limitCheck ();
	}

	public static void setZoom(float s){
		instance.cam.orthographicSize = Mathf.Clamp (s, instance.size*0.75f, instance.size* 1.25f);
		instance.limitCheck ();
	}

	public static Bounds getVisibleArea(){
		return instance.visibleArea.bounds;
	}

	/// <summary>
	/// While locked, FixedUpdate steers toward p and Update skips limitCheck, so the target may lie
	/// outside the limits.
	/// </summary>
	public static void moveToPos(Vector2 p){
		instance.lockMove = true;
		instance.moveTo = p;
	}

	public static void unlockMove(){
		instance.lockMove = false;
	}

	public static void teleport(Vector3 pos){
		instance.transform.position = new Vector3 (pos.x, pos.y, instance.transform.position.z);
	}

	public static MainCamera get(){
		return instance;
	}
}
