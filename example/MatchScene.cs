// Builds the Basket_Match scene as the editor's scene file would: the court (z from -14 to 14, x from
// -7.5 to 7.5; my team starts in the -z half and attacks the ring at +z), the ball, four players a side,
// the HUD with the on-screen controls (GUITexture rects in pixels of the 1280x720 screen) and the pause
// button, and the sound. Objects whose scripts need fields in Awake are built inactive and then activated.
using UnityEngine;

public static class MatchScene
{
	// Screen rects of the touch controls: touch their middle to press them.
	public static readonly Rect JoystickRect = new Rect(100, 100, 200, 200);
	public static readonly Rect PassRect = new Rect(1120, 80, 120, 120);
	public static readonly Rect BlockRect = new Rect(980, 80, 120, 120);

	public static void Build()
	{
		GameObject center = Make("Center", null, new Vector3(0, 1, 0));
		GameObject playerBucket = Basket("PlayerBasket", -14, "PlayerRing");
		GameObject opponentBucket = Basket("OponentBasket", 14, "OponentRing");
		Transform dunkPlayer = Make("DunkPlayer", null, new Vector3(0, 0, 11.8f), "dunkPlayer").transform;
		Transform dunkOpponent = Make("DunkOpponent", null, new Vector3(0, 0, -11.8f), "dunkOpponent").transform;
		GameObject throwPlayer = Make("ThrowInPlayer", null, new Vector3(0, 0, -13.8f));
		GameObject throwOponent = Make("ThrowInOponent", null, new Vector3(0, 0, 13.8f));
		// Out of the court: trigger boxes (a mesh collider's box is its scale) beyond the lines, the
		// sides in two halves so that each is within 12 of a basket.
		for (int side = -1; side <= 1; side += 2)
		{
			OutTrigger("OutSide", new Vector3(8.5f * side, 0, -7), new Vector3(2, 10, 14), false);
			OutTrigger("OutSide", new Vector3(8.5f * side, 0, 7), new Vector3(2, 10, 14), false);
			OutTrigger("OutEnd", new Vector3(0, 0, 15 * side), new Vector3(19, 10, 2), true);
		}

		GameObject ball = Make("Ball", null, center.transform.position, "Ball");
		ball.AddComponent<Rigidbody>().isKinematic = true;
		ball.AddComponent<SphereCollider>().radius = 0.12f;
		Sphere sphere = ball.AddComponent<Sphere>();

		GameObject playerParent = Make("Players", null, Vector3.zero);
		GameObject opponentParent = Make("Oponents", null, Vector3.zero);
		float[,] spots = { { -3, -3 }, { 3, -3 }, { -4, -8 }, { 4, -8 } };
		for (int i = 0; i < 4; i++)
		{
			AddPlayer("Player" + (i + 1), playerParent, new Vector3(spots[i, 0], 0, spots[i, 1]), "PlayerTeam", dunkPlayer);
			AddPlayer("Oponent" + (i + 1), opponentParent, new Vector3(-spots[i, 0], 0, -spots[i, 1]), "OponentTeam", dunkOpponent);
		}

		GameObject hud = Make("HUD", null, Vector3.zero, "HUD");
		GameObject timer = Make("Timer", hud, Vector3.zero, "Timer");
		timer.AddComponent<UILabel>();
		ScorerTimeHUD clock = timer.AddComponent<ScorerTimeHUD>();
		TweenScale pulse = timer.AddComponent<TweenScale>();
		pulse.to = new Vector3(1.2f, 1.2f, 1.2f);
		pulse.style = UITweener.Style.PingPong;
		pulse.duration = 0.5f;
		pulse.enabled = false;
		Make("RoundCounter", hud, Vector3.zero, "RoundCounter").AddComponent<UILabel>();
		GameObject pass = Make("PassButton", hud, Vector3.zero);
		AddTouchControl(pass, PassRect);
		pass.AddComponent<Pass_Script>().sphere = ball;
		AddTouchControl(Make("BlockButton", hud, Vector3.zero, "blockButton"), BlockRect);
		GameObject extraTime = Make("ExtraTime", hud, Vector3.zero);
		Make("Label", extraTime, Vector3.zero).AddComponent<UILabel>();
		GameObject pause = Make("Pause", hud, Vector3.zero);
		pause.AddComponent<BoxCollider>();
		pause.AddComponent<UISprite>().spriteName = "BtnPause";
		pause.AddComponent<PauseButtonListener>();
		UISlider camX = Make("CamX", hud, Vector3.zero).AddComponent<UISlider>();
		UISlider camY = Make("CamY", hud, Vector3.zero).AddComponent<UISlider>();

		GameObject mobileJoystick = Make("MobileJoystick", null, Vector3.zero, "MobileJoystick");
		mobileJoystick.SetActive(false);
		GameObject stick = Make("Joystick", mobileJoystick, Vector3.zero, "joystick");
		stick.AddComponent<Joystick_Script>();
		AddTouchControl(stick, JoystickRect);
		mobileJoystick.SetActive(true);

		GameObject sound = Make("SoundEffectManager", null, Vector3.zero);
		sound.AddComponent<AudioSource>();
		SoundEffectManager effects = sound.AddComponent<SoundEffectManager>();
		effects.goalSoundClip = new[] { new AudioClip { name = "Goal1" }, new AudioClip { name = "Goal2" } };
		effects.whistleSoundClip = new AudioClip { name = "Whistle" };
		effects.playerTackleSound = new AudioClip { name = "Tackle" };
		effects.InMatchCrowdSoundPlayer = Make("CrowdSound", sound, Vector3.zero).AddComponent<AudioSource>();
		effects.QuickModeSoundPlayer = Make("QuickModeCrowdSound", sound, Vector3.zero).AddComponent<AudioSource>();
		effects.InMatchCrowdSoundPlayer.clip = effects.QuickModeSoundPlayer.clip = new AudioClip { name = "Crowd" };

		Make("TrainingMatchSettings", null, Vector3.zero).AddComponent<TrainingMatchSettings>();
		GameObject trainingWall = Make("TrainingWall", null, new Vector3(0, 0, 0));
		trainingWall.SetActive(false);

		GameObject cam = Make("Main Camera", null, new Vector3(-18, 17, 0), "MainCamera");
		cam.SetActive(false);
		cam.transform.LookAt(Vector3.zero);
		cam.AddComponent<Camera>();
		InGameState game = cam.AddComponent<InGameState>();
		game.extraTimeWidget = extraTime;
		game.sphere = sphere;
		// Start looks the clock up except in training, whose basket still reads it.
		game.scorerTime = clock;
		game.playerBucket = playerBucket;
		game.opponentBucket = opponentBucket;
		game.playerParent = playerParent;
		game.opponentParent = opponentParent;
		game.trainingWall = trainingWall;
		game.throwPlayer = throwPlayer.transform;
		game.throwOponent = throwOponent.transform;
		game.center = center.transform;
		game.target_oponent_goal = opponentBucket.transform;
		game.localMaterial = new Material(Shader.Find("Diffuse"));
		game.visitMaterial = new Material(Shader.Find("Diffuse"));
		game.courtFloorMaterial = new Material(Shader.Find("Diffuse"));
		Camera_Game follow = cam.AddComponent<Camera_Game>();
		follow.camX = camX;
		follow.camY = camY;
		follow.inGame = game;
		follow.sphere = sphere;
		cam.SetActive(true);
	}

	static GameObject Make(string name, GameObject parent, Vector3 position, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}

	/// <summary>A basket stand at the baseline (tag GoalRings: the throw-in spot after the ball goes out)
	/// holding the ring, a trigger 1.2 in front of it at 3.05 high.</summary>
	static GameObject Basket(string name, float z, string tag)
	{
		GameObject stand = Make(name, null, new Vector3(0, 0, z), "GoalRings");
		GameObject ring = Make("Ring", stand, new Vector3(0, 3.05f, z - Mathf.Sign(z) * 1.2f), tag);
		SphereCollider hoop = ring.AddComponent<SphereCollider>();
		hoop.isTrigger = true;
		hoop.radius = 0.25f;
		ring.AddComponent<Ring>();
		return ring;
	}

	static void OutTrigger(string name, Vector3 position, Vector3 size, bool baseLine)
	{
		GameObject g = Make(name, null, position);
		g.transform.localScale = size;
		g.AddComponent<MeshCollider>().isTrigger = true;
		g.AddComponent<BallDetection>().baseLine = baseLine;
	}

	/// <summary>A player: its Animation, the blocking forearm (a trigger, on only while it blocks) and
	/// the hand node that the ball rides on.</summary>
	static void AddPlayer(string name, GameObject parent, Vector3 position, string tag, Transform dunk)
	{
		GameObject p = Make(name, parent, position, tag);
		p.transform.LookAt(new Vector3(0, 0, 0));
		p.AddComponent<Animation>();
		GameObject arm = Make("Bip001 L Forearm", p, Vector3.zero);
		arm.transform.localPosition = new Vector3(0, 1.2f, 0.4f);
		BoxCollider box = arm.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1.4f, 1.4f, 1.4f);
		box.enabled = false;
		GameObject node = Make("BallNode", p, Vector3.zero);
		node.transform.localPosition = new Vector3(0, 1.2f, 0.5f);
		Player player = p.AddComponent<Player>();
		player.nodeAnimationBall = node.transform;
		player.dunkTransformation = dunk;
	}

	static void AddTouchControl(GameObject g, Rect inset)
	{
		GUITexture gui = g.GetComponent<GUITexture>() ?? g.AddComponent<GUITexture>();
		gui.texture = new Texture2D(2, 2);
		gui.pixelInset = inset;
	}

}
