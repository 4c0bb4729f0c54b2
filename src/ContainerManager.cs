using UnityEngine;

public class ContainerManager : MonoBehaviour 
{
	private static ContainerManager c;

	public TileObject containerBase;
	public MissionRewardAttr[] rewards;
	public float spawnDelay;

	private int lastMap;
	private bool canSpawn;
	private float t;

	private void Awake()
	{
		c = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
		t += Time.unscaledDeltaTime;
		canSpawn = t > spawnDelay;
	}

	public static MissionRewardAttr getSpawn()
	{
		if (c.canSpawn && TutorialManager.isFinish ()) 
		{
			print ("Generated Container!");
			c.canSpawn = false;
			c.t = 0.0f;
			return c.rewards[Random.Range(0, c.rewards.Length)];
		}
		return null;
	}

	public static TileObject getContainerBase()
	{
		return c.containerBase;
	}

	public static void collected(Container container)
	{
		container.reward.process ();
		RewardScreen.show (TextLang.get ("found"), container.reward, Color.black, Color.white, null);
	}
}
