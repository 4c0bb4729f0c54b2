/*
 * Rate-limits container spawns. A timer on unscaled time permits one random reward after each
 * spawnDelay seconds, and getSpawn hands that reward out at most once per wait, and only after the
 * tutorial.
 */
using UnityEngine;

public class ContainerManager : MonoBehaviour 
{
	private static ContainerManager instance;

	public TileObject containerBase;
	public MissionRewardAttr[] rewards;
	public float spawnDelay;

	private int lastMap;
	private bool canSpawn;
	private float t;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
		t += Time.unscaledDeltaTime;
		// canSpawn turns true once the wait has elapsed and stays true until getSpawn consumes it.
		canSpawn = t > spawnDelay;
	}

	public static MissionRewardAttr getSpawn()
	{
		if (instance.canSpawn && TutorialManager.isFinish ()) 
		{
			print ("Generated Container!");
			// Taking a spawn restarts the wait from zero.
			instance.canSpawn = false;
			instance.t = 0.0f;
			return instance.rewards[Random.Range(0, instance.rewards.Length)];
		}
		// null means no container should be placed now.
		return null;
	}

	public static TileObject getContainerBase()
	{
		return instance.containerBase;
	}

	public static void collected(Container container)
	{
		container.reward.process ();
		RewardScreen.show (TextLang.get ("found"), container.reward, Color.black, Color.white, null);
	}
}
