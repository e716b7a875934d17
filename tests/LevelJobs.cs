/*
 * Drives level scripts through fixed sequences: switch doors and their signs, lamps and timers,
 * auto doors, obstacles, falling platforms, conveyor barrels, triggers, light fades, the overload
 * cutscene, camera hand-offs, the ending transition, the fader and small visual effects. Each test
 * builds objects in code, advances the engine by frames or seconds, and asserts on component
 * state. Enter teleports the player field onto a trigger and runs two frames, and Press adds one
 * frame with Action held. Most tests first call Player or Level.Build, because Enter and Press
 * read that field. Every time checked in a test counts from the calls before it, so the steps must
 * keep their order.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelJobs : Scene {
	/// <summary>
	/// Set by Player or Level.Build; Enter and Press move it, so one of those must run first in any
	/// test that uses them.
	/// </summary>
	GameObject player;

	/// <summary>
	/// Places objects only along x, so tests space triggers apart by x (doors at 0, 10, 20) to keep
	/// one entry from reaching several.
	/// </summary>
	static GameObject Go (string name, float x = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 0, 0);
		return g;
	}
	static GameObject Trigger (string name, float x) {
		GameObject g = Go(name, x);
		// The 4x4x4 box is what Enter drops the player's unit box into.
		Level.Box(g, new Vector3(4, 4, 4), true);
		return g;
	}
	static AudioSource Sound (GameObject g, string clip) {
		AudioSource a = g.AddComponent<AudioSource>();
		// Tests later compare audio.clip.name, so the name given here is how a clip swapped in by
		// a script is recognised.
		a.clip = new AudioClip(clip, 5);
		return a;
	}
	static Animation Anim (string name) { return Go(name).AddComponent<Animation>(); }
	/// <summary>
	/// Fails when the two vectors differ by 0.001 or more, printing both vectors in the message.
	/// </summary>
	static void Near (Vector3 a, Vector3 b) { Assert.True((a - b).magnitude < 1e-3f, a + " " + b); }
	/// <summary>
	/// Pipes gives each lamp two Halo children, so i is 0 or 1; the result is whether that halo is
	/// enabled.
	/// </summary>
	static bool Lit (GameObject light, int i) { return light.transform.GetChild(i).GetComponent<Halo>().enabled; }
	static string Said (Action a) {
		TextWriter o = Console.Out;
		StringWriter w = new StringWriter();
		// Console output written during a is caught in w, and the earlier writer is put back
		// before the text is returned, so later tests print normally.
		Console.SetOut(w);
		a();
		Console.SetOut(o);
		return w.ToString();
	}

	void Player () {
		// Starts at x = -20, well clear of triggers placed at x >= 0, so nothing fires until Enter
		// moves it.
		player = Go("Zack", -20);
		player.tag = "Player";
		Level.Box(player, Vector3.one);
	}
	void Enter (GameObject at) {
		player.transform.position = at.transform.position;
		// Assertions made right after Enter rely on the trigger having reacted within these two
		// frames.
		Engine.Run(2);
	}
	void Press (GameObject at) {
		Enter(at);
		// The button is held for exactly one frame and then released, so a script sees a single
		// press, not a held button.
		Input.SetButton("Action", true);
		Engine.Frame();
		Input.SetButton("Action", false);
	}

	/// <summary>
	/// Builds the switch, with its own lever sound, a tower and a door animation, and a door audio
	/// source whose clip DoorSound replaces; J25 reads that clip's name to tell opening from
	/// closing.
	/// </summary>
	static openSwitchDoor Door (float x, float time) {
		GameObject s = Trigger("Interrupteur", x);
		Sound(s, "levier");
		openSwitchDoor d = s.AddComponent<openSwitchDoor>();
		d.timeToDoor = time;
		d.theTowerSwitch = Anim("Tour").gameObject;
		d.theDoorSwitch = Anim("Porte").gameObject;
		Sound(d.theDoorSwitch, "");
		DoorSound sound = d.porteouvert = d.theDoorSwitch.AddComponent<DoorSound>();
		sound.opendoor = new AudioClip("ouvre", 1);
		sound.closingdoor = new AudioClip("ferme", 1);
		return d;
	}

	/// <summary>
	/// Two lamps, each with two Halo children; Lit reads them by lamp and by halo index.
	/// </summary>
	static lumierePipes Pipes (openSwitchDoor d) {
		lumierePipes pipes = d.gameObject.AddComponent<lumierePipes>();
		pipes.lumieres = new[] { Go("L0"), Go("L1") };
		foreach (GameObject l in pipes.lumieres)
			for (int i = 0; i < 2; i++) Level.Child(l, "Halo", Vector3.zero).AddComponent<Halo>();
		return pipes;
	}

	/// <summary>
	/// The cinematic camera starts disabled with a 5-second "Travelling" clip; tests check that
	/// triggering it enables this camera and disables Camera.main.
	/// </summary>
	static Camera Cinematic () {
		Camera c = Go("CameraAnim").AddComponent<Camera>();
		c.enabled = false;
		c.gameObject.AddComponent<Animation>()["Travelling"].length = 5;
		AnimationCam a = c.gameObject.AddComponent<AnimationCam>();
		a.cameraJoueur = Camera.main;
		a.cameraAnimation = c;
		return c;
	}

	/// <summary>
	/// The script under test sits on the child "Corps", disabled, next to an Animator and a
	/// NavMeshAgent; tests reach it through GetChild(0).
	/// </summary>
	static GameObject Guard<T> () where T : Behaviour {
		GameObject g = Go("Garde");
		GameObject body = Level.Child(g, "Corps", Vector3.zero);
		body.AddComponent<Animator>();
		body.AddComponent<NavMeshAgent>();
		body.AddComponent<T>().enabled = false;
		return g;
	}

	[Fact]
	public void J25_SwitchOpensCountsDownAfterTheAnimationAndClosesBackward () {
		Player();
		openSwitchDoor d = Door(0, 4);
		Animation door = d.theDoorSwitch.animation;
		Press(d.gameObject);
		Assert.True(d.isOpen && d.audio.isPlaying && door.IsPlaying("Open") && d.theTowerSwitch.animation.IsPlaying("Open"));
		Assert.Equal("ouvre", door.audio.clip.name);
		// timeToDoor is 4, so 1.5 s after the press the timer reads 3.5 to one decimal place.
		Engine.RunSeconds(1.5f);
		Assert.Equal(3.5f, d.timer, 1);
		Assert.False(d.almostClose);
		// 4.4 s after the press the door is still open but flagged almostClose; by 5.1 s both
		// flags are cleared.
		Engine.RunSeconds(2.9f);
		Assert.True(d.isOpen && d.almostClose);
		Engine.RunSeconds(0.7f);
		Assert.False(d.isOpen || d.almostClose);
		// Closing replays the "Open" clip at speed -1 on both door and tower instead of playing a
		// separate clip.
		Assert.True(door.IsPlaying("Open") && door["Open"].speed == -1 && d.theTowerSwitch.animation["Open"].speed == -1);
		Assert.Equal("ferme", door.audio.clip.name);
	}

	[Fact]
	public void SwitchDoor_SecondPressSaysSoOrRefillsAndTheLastDoorRefuses () {
		Player();
		// a is a plain door, b may be refilled by a second press, and c is marked as the last
		// door.
		openSwitchDoor a = Door(0, 4), b = Door(10, 4), c = Door(20, 4);
		b.canReactivate = c.ExceptionLastDoor = true;
		Press(a.gameObject);
		Press(b.gameObject);
		Engine.RunSeconds(2);
		// A second press on a plain open door only prints a message and leaves its timer running.
		Assert.Contains("already open", Said(() => Press(a.gameObject)));
		Press(b.gameObject);
		// Two seconds have passed, so a's timer is below 3.5, while b's second press has brought
		// it back above 3.9.
		Assert.True(a.timer < 3.5f && b.timer > 3.9f);
		Press(c.gameObject);
		// The last-door flag makes the press do nothing: no opening and no animation.
		Assert.False(c.isOpen || c.theDoorSwitch.animation.isPlaying);
	}

	[Fact]
	public void J26_SignsFollowTheDoor () {
		Player();
		openSwitchDoor d = Door(0, 4);
		GameObject sign = Go("Plan");
		sign.AddComponent<Renderer>();
		sign.AddComponent<ChangeColor>().triggerDoor = d.gameObject;
		ChangeColor panel = Go("Panneau").AddComponent<ChangeColor>();
		panel.gameObject.AddComponent<Renderer>();
		panel.triggerDoor = d.gameObject;
		// With isRedPlane false the panel swaps between the three materials instead of tinting a
		// colour.
		panel.isRedPlane = false;
		panel.readyCloseMat = new[] { new Material(), new Material(), new Material() };
		TextMesh text = Go("Timer").AddComponent<TextMesh>();
		text.gameObject.AddComponent<TimerText>().triggerTransition = d.gameObject;
		lumierePipes pipes = Pipes(d);
		Engine.RunSeconds(0.7f);
		// Before any press, lamp 0's first halo is lit while lamp 1 and every second halo stay
		// dark.
		Assert.True(Lit(pipes.lumieres[0], 0) && !Lit(pipes.lumieres[1], 0) && !Lit(pipes.lumieres[0], 1));
		// A closed door tints the sign red at half alpha; open is green, near closing yellow.
		Assert.Equal(new Color(1, 0, 0, .5f), sign.renderer.material.color);
		Assert.Same(panel.readyCloseMat[0], panel.renderer.material);
		Press(d.gameObject);
		// Right after the press the panel shows material 2, and 1.5 s later material 1.
		Assert.Same(panel.readyCloseMat[2], panel.renderer.material);
		Engine.RunSeconds(1.5f);
		Assert.Equal(new Color(0, 1, 0, .5f), sign.renderer.material.color);
		Assert.Same(panel.readyCloseMat[1], panel.renderer.material);
		// About 2.5 s remain here and the text reads "3", so the shown number is rounded up.
		Assert.Equal("3", text.text);
		Assert.True(!Lit(pipes.lumieres[0], 0) && Lit(pipes.lumieres[1], 1));
		// At 4.2 s after the press the door is in its almost-closed state, shown as yellow.
		Engine.RunSeconds(2.7f);
		Assert.Equal(new Color(1, 1, 0, .5f), sign.renderer.material.color);
		Engine.RunSeconds(1);
		// Once the door has closed the timer text is blank and the panel is back on material 0.
		Assert.Equal("", text.text);
		Assert.Same(panel.readyCloseMat[0], panel.renderer.material);
		// A door opened after the last red lamp, before the blink ends, still shows its open lamps.
		openSwitchDoor late = Door(10, 4);
		pipes = Pipes(late);
		// Pressed 1.2 s into the lamp cycle of the new door, while the first door's pipes still
		// exist.
		Engine.RunSeconds(1.2f);
		Press(late.gameObject);
		Engine.RunSeconds(1.5f);
		Assert.True(Lit(pipes.lumieres[0], 1) && Lit(pipes.lumieres[1], 1));
	}

	[Fact]
	public void J26_LinkedDoorsStayOpenOnceAllAreOpen () {
		Player();
		openSwitchDoor a = Door(0, 2), b = Door(10, 2);
		// Links both doors, which each have a 2-second timer.
		Go("Lien").AddComponent<linkSwitchOpen>().theTriggerDoors = new[] { a.gameObject, b.gameObject };
		TextMesh text = Go("Timer").AddComponent<TextMesh>();
		text.gameObject.AddComponent<TimerText>().triggerTransition = a.gameObject;
		Press(a.gameObject);
		Engine.RunSeconds(1.5f);
		Assert.True(a.isTimerOn);
		// With timeToDoor 2, about 0.5 s remain after 1.5 s, shown as "1".
		Assert.Equal("1", text.text);
		Press(b.gameObject);
		// Once both linked doors are open, their timers stop and they stay open; 10 s is far past
		// either timer.
		Engine.RunSeconds(10);
		Assert.True(a.isOpen && b.isOpen && !a.isTimerOn && !b.isTimerOn);
		Assert.Equal("", text.text);
	}

	[Fact]
	public void J27_AutoDoorSnapsOpenClosesAfterFTimeAndReopensForThePlayer () {
		Player();
		GameObject g = Trigger("Porte", 0);
		Animation a = g.AddComponent<Animation>();
		AutoOpenDoor door = g.AddComponent<AutoOpenDoor>();
		door.isClosing = door.stayOpenBehind = true;
		door.fTime = door.fNormalizedTime = 1;
		door.fspeed = -1;
		Engine.Frame();
		// On the first frame the door plays Open at speed 500, so it is open almost at once.
		Assert.Equal(500, a["Open"].speed);
		Engine.RunSeconds(1.2f);
		// After fTime (1 s) it replays Open at fspeed -1, and a normalizedTime below 0.9 shows it
		// is closing.
		Assert.True(a.IsPlaying("Open") && a["Open"].speed == -1 && a["Open"].normalizedTime < 0.9f);
		Enter(g);
		// The player entering sets the speed back to 1, opening it again.
		Assert.True(a.IsPlaying("Open") && a["Open"].speed == 1);
	}

	[Fact]
	public void J28_ObstacleMovesWaitsAndMovesBack () {
		Animation a = Anim("Obstacle");
		a.gameObject.AddComponent<MovingObstacle>().timewait = 0.5f;
		// With timewait 0.5 the first forward move is under way at 0.5 s.
		Engine.RunSeconds(0.5f);
		Assert.True(a.IsPlaying("Move") && a["Move"].speed == 1);
		Engine.RunSeconds(0.8f);
		// At 1.3 s nothing plays: the obstacle is waiting at the end of its move.
		Assert.False(a.isPlaying);
		Engine.RunSeconds(0.5f);
		// At 1.8 s it moves back (speed -1), and at 3.3 s it is moving forward again.
		Assert.True(a.IsPlaying("Move") && a["Move"].speed == -1);
		Engine.RunSeconds(1.5f);
		Assert.True(a.IsPlaying("Move") && a["Move"].speed == 1);
	}

	[Fact]
	public void J29_PlatformFallsAfterFTimeWithSoundAndRecoversAfterHalf () {
		GameObject p = Go("Plateforme");
		Animation right = Level.Child(Level.Child(p, "D", Vector3.zero), "T", Vector3.zero).AddComponent<Animation>();
		Animation left = Level.Child(Level.Child(p, "G", Vector3.zero), "T", Vector3.zero).AddComponent<Animation>();
		Sound(p, "");
		p.AddComponent<Sound_randomizer>().sounds = new[] { new AudioClip("craque", 1), new AudioClip("crac", 1) };
		PlateformeTombante t = p.AddComponent<PlateformeTombante>();
		// Falls after fTime = 2 s, and the fall clip plays at speed fSpeed = 2.
		t.fTime = t.fSpeed = 2;
		Engine.RunSeconds(1.5f);
		// At 1.5 s neither the fall nor the sound has started.
		Assert.False(left.isPlaying || p.audio.isPlaying);
		Engine.RunSeconds(0.7f);
		Assert.True(left.IsPlaying("Fall") && right.IsPlaying("Fall") && left["Fall"].speed == 2 && p.audio.isPlaying);
		AudioClip crack = p.audio.clip;
		// The crack clip stays the same frame after frame while it plays.
		for (int i = 0; i < 10; i++) { Engine.Frame(); Assert.Same(crack, p.audio.clip); }
		Engine.RunSeconds(0.7f);
		// By 2.9 s both sides have moved on to Recover.
		Assert.True(left.IsPlaying("Recover") && right.IsPlaying("Recover"));
	}

	[Fact]
	public void J30_BarrelsRideTheConveyorSoundDropAndRespawn () {
		GameObject spawner = Go("Convoyeur");
		BarilSpawner s = spawner.AddComponent<BarilSpawner>();
		s.spawnPos = Go("Depart").transform;
		// Barrels spawn at z = 4; the bell trigger stands at z = 1, on their way.
		s.spawnPos.position = new Vector3(0, 0, 4);
		s.Baril = Engine.Prefab("Baril");
		GameObject drum = Level.Child(s.Baril, "Fut", Vector3.zero);
		drum.tag = "Barril";
		Level.Box(drum, Vector3.one);
		Level.Child(s.Baril, "Pince", Vector3.up);
		GameObject bell = Trigger("Cloche", 0);
		bell.transform.position = new Vector3(0, 0, 1);
		Sound(bell, "");
		bell.AddComponent<Sound_randomizer>().sounds = new[] { new AudioClip("bong", 5) };
		bell.AddComponent<barril_sound>();
		Engine.Frame();
		// No barrel has reached the bell on the first frame, so it is silent.
		Assert.False(bell.audio.isPlaying);
		Engine.RunSeconds(0.5f);
		Transform barrel = spawner.transform.GetChild(0);
		// Half a second later the first barrel, the spawner's child, is near z = 2, and it has set
		// off the bell.
		Assert.Equal(2, barrel.position.z, 0);
		Assert.True(bell.audio.isPlaying);
		Engine.RunSeconds(1);
		// At 1.5 s the drum has dropped below y = -1 with a Rigidbody added, and the claw is gone,
		// leaving one child.
		Assert.True(barrel.GetChild(0).position.y < -1 && barrel.GetChild(0).GetComponent<Rigidbody>() != null && barrel.childCount == 1);
		Engine.RunSeconds(1.4f);
		// A destroyed barrel compares equal to null under Unity's object equality; the spawner
		// then has no children.
		Assert.True(barrel == null && spawner.transform.childCount == 0);
		Engine.RunSeconds(0.1f);
		// 0.1 s later a new barrel is back at the spawn point, z = 4.
		Assert.Equal(4, spawner.transform.GetChild(0).position.z, 0);
	}

	[Fact]
	public void Conveyor_ClawTiltsToNinetyDegreesThenIsReleased () {
		BarilSpawner s = Go("Convoyeur").AddComponent<BarilSpawner>();
		s.spawnPos = Go("Depart").transform;
		s.spawnPos.position = new Vector3(0, 1000, 4);
		s.Baril = Engine.Prefab("Baril");
		Level.Child(s.Baril, "Fut", Vector3.zero);
		Level.Child(s.Baril, "Pince", Vector3.up);
		// bStartRotation is set by 1.1 s and cleared again within the next 10 s.
		Engine.RunSeconds(1.1f);
		Assert.True(s.bStartRotation);
		Engine.RunSeconds(10);
		Assert.False(s.bStartRotation);
	}

	[Fact]
	public void J31_TrapdoorOpensWhenSomethingEnters () {
		Player();
		GameObject t = Trigger("Declencheur", 0);
		Animation trap = Anim("Trappe");
		trap["Ouvre"].length = 1;
		t.AddComponent<triggertrappe>().trappe = trap.gameObject;
		// A frame without anything entering leaves the trap idle.
		Engine.Frame();
		Assert.False(trap.isPlaying);
		Enter(t);
		Assert.True(trap.IsPlaying("Ouvre"));
	}

	[Fact]
	public void J32_StickPlayerHoldsThePlayerAtHauteur () {
		Player();
		GameObject t = Trigger("Plateforme", 0);
		// The player is held 1.5 above the trigger's position, here at (0, 1.5, 0).
		t.AddComponent<StickPlayer>().hauteur = 1.5f;
		Enter(t);
		Near(new Vector3(0, 1.5f, 0), player.transform.position);
	}

	[Fact]
	public void J33_PowerUpPlaysItsEffectsInTurn () {
		Player();
		GameObject t = Trigger("PowerUp", 0);
		Sound(t, "");
		PowerUpTrigger p = t.AddComponent<PowerUpTrigger>();
		p.PowUpObject = Go("Objet");
		Animator an = p.PowUpObject.AddComponent<Animator>();
		p.FireWork = Go("Feu").AddComponent<ParticleEmitter>();
		p.Light = Go("Lumiere");
		p.SparkleRising = Go("Etincelles");
		p.Light.SetActive(false);
		p.SparkleRising.SetActive(false);
		p.LightWall = Go("Mur");
		p.LightWall.AddComponent<ParticleSystem>();
		Enter(t);
		// On entry only the animator flag and the sound start; the light is still off.
		Assert.True(an.GetBool("AreaAttempt") && t.audio.isPlaying && !p.Light.activeSelf);
		Engine.RunSeconds(0.2f);
		// After 0.2 s the firework has emitted one particle and the light is on, but the sparkles
		// are not yet active.
		Assert.True(p.FireWork.particleCount == 1 && p.Light.activeSelf && !p.SparkleRising.activeSelf);
		Engine.RunSeconds(0.2f);
		// After 0.4 s the sparkles and the light wall have started too.
		Assert.True(p.SparkleRising.activeSelf && p.LightWall.particleSystem.isPlaying);
	}

	[Fact]
	public void J34_LightsFadeInAndOut () {
		Player();
		GameObject t = Trigger("Zone", 0);
		lightShifter s = t.AddComponent<lightShifter>();
		s.speedFade = 0.5f;
		Light on = Go("On").AddComponent<Light>(), off = Go("Off").AddComponent<Light>();
		on.intensity = 2;
		off.intensity = 3;
		s.allume = new[] { on };
		s.ferme = new[] { off };
		Engine.Frame();
		// Lights to fade in start disabled.
		Assert.False(on.enabled);
		Enter(t);
		Engine.RunSeconds(0.9f);
		Assert.True(on.enabled);
		// With speedFade 0.5, about a second in the lights are roughly halfway: 2 to about 1, and
		// 3 to about 1.5.
		Assert.InRange(on.intensity, 0.9f, 1.1f);
		Assert.InRange(off.intensity, 1.35f, 1.65f);
		Engine.RunSeconds(1.2f);
		// At the end the fading-in light is at its original 2, and the fading-out one is at 0 and
		// disabled.
		Assert.True(on.enabled && on.intensity == 2 && !off.enabled && off.intensity == 0);
	}

	[Fact]
	public void J35_OverloadRunsTheCutsceneThenPumpsLeaksAndGuardsLeave () {
		player = Level.Build();
		Camera main = Camera.main;
		GameObject machine = Go("Machine", 10), lever = Trigger("Levier", 10);
		machine.AddComponent<Animation>();
		// The lever is a child of the machine whose Open animation the overload plays.
		lever.transform.parent = machine.transform;
		Overload o = lever.AddComponent<Overload>();
		o.personnage = player;
		o.cameraAnimation = Cinematic();
		Pompe pump = Anim("Pompe").gameObject.AddComponent<Pompe>();
		Sound(pump.gameObject, "").gameObject.AddComponent<Sound_randomizer>().sounds = new[] { new AudioClip("a", 2), new AudioClip("b", 2) };
		o.pompes = new[] { pump.gameObject };
		ParticleSystem leak = Go("Fuite").AddComponent<ParticleSystem>();
		leak.gameObject.AddComponent<FuitePulse>();
		Sound(leak.gameObject, "").gameObject.AddComponent<Sound_randomizer>().sounds = new[] { new AudioClip("a", 2), new AudioClip("b", 2) };
		o.fuites = new[] { leak };
		EnemyExitRoom exit = lever.AddComponent<EnemyExitRoom>();
		exit.areaToGo = exit.areaToGo2 = Go("Sortie", 40).transform;
		// Both guards start with their scripts disabled; only the bouncer's is enabled, below, so
		// the test can check it gets switched off.
		exit.listeEnemy = new[] { Guard<EnnemiBouncer>(), Guard<EnnemiPatrouilleur2>() };
		Transform bouncer = exit.listeEnemy[0].transform.GetChild(0), guard = exit.listeEnemy[1].transform.GetChild(0);
		EnnemiBouncer ai = bouncer.GetComponent<EnnemiBouncer>();
		ai.bouncer = bouncer.gameObject;
		ai.zone = Go("Zone").AddComponent<ZoneDetection>();
		ai.enabled = true;
		Musique_lvl3_1 music = Go("Musique").AddComponent<Musique_lvl3_1>();
		music.Layer1 = Sound(music.gameObject, "");
		music.Layer2 = Sound(music.gameObject, "");
		music.volume = 0.8f;
		music.trigger = lever;
		Press(lever);
		// The press hands the view to the cinematic camera and takes control away from the player.
		Assert.True(o.cameraAnimation.enabled && o.cameraAnimation.animation.isPlaying && !main.enabled);
		Assert.False(player.GetComponent<PlayerController>().enabled);
		Engine.RunSeconds(1);
		// Pressing again during the sequence only prints a message.
		Assert.Contains("already overloaded", Said(() => Press(lever)));
		Engine.RunSeconds(4.5f);
		// At 5.5 s music layer 2 is at the set volume of 0.8, while pump and leak are still idle.
		Assert.Equal(0.8f, music.Layer2.volume);
		Assert.False(leak.enableEmission || pump.vitesse != 1);
		Engine.RunSeconds(4.5f);
		// At 10 s the pump runs at speed 5, in both field and animation, the leak emits and the
		// machine opens.
		Assert.True(pump.vitesse == 5 && pump.animation["Pompe"].speed == 5 && leak.enableEmission && machine.animation.IsPlaying("Open"));
		Assert.True(player.GetComponent<PlayerController>().enabled && !ai.enabled);
		// Both guards are sent away: the bouncer's Animator walks, and the patroller runs at speed
		// 10 in both Animator and agent.
		Assert.True(bouncer.GetComponent<Animator>().GetBool("Marche") && guard.GetComponent<Animator>().GetFloat("speed") == 10);
		Assert.Equal(10, guard.GetComponent<NavMeshAgent>().speed);
		AudioClip hiss = leak.audio.clip, beat = pump.audio.clip;
		// The leak and pump clips stay the same over 50 frames.
		for (int i = 0; i < 50; i++) { Engine.Frame(); Assert.True(hiss == leak.audio.clip && beat == pump.audio.clip); }
		Engine.RunSeconds(3);
		// Three seconds later both guards are deactivated.
		Assert.False(exit.listeEnemy[0].activeSelf || exit.listeEnemy[1].activeSelf);
		// A second call switches the leak off, its sound too.
		leak.SendMessage("startParticle");
		Engine.RunSeconds(2.1f);
		// 2.1 s after the second call emission, sound and volume are all off.
		Assert.False(leak.enableEmission || leak.audio.isPlaying || leak.audio.volume > 0);
	}

	[Fact]
	public void J36_CameraAnimationRunsAndReturnsToThePlayer () {
		player = Level.Build();
		Camera main = Camera.main, cam = Cinematic();
		AnimationCam a = cam.GetComponent<AnimationCam>();
		a.cameraQueue = Go("Queue").AddComponent<Camera>();
		a.cameraQueue.enabled = false;
		a.cameraQueue.gameObject.AddComponent<Animation>();
		GameObject t = Trigger("Declencheur", 10);
		t.AddComponent<TriggerCamera>().cameraAnimation = cam;
		Enter(t);
		Assert.True(cam.enabled && cam.animation.isPlaying && !main.enabled);
		// Each SendMessage switches cameras at once: to the queue camera, then back to the
		// player's.
		cam.SendMessage("startQueueAnimation");
		Assert.True(!cam.enabled && a.cameraQueue.enabled && a.cameraQueue.animation.isPlaying);
		cam.SendMessage("returnToPlayer");
		Assert.True(main.enabled && !cam.enabled);
	}

	[Fact]
	public void J37_EndingMovesThePlayerOpensTheDoorsAndRespawnsTheFollower () {
		player = Level.Build();
		Camera main = Camera.main, cam = Cinematic();
		GameObject t = Trigger("Transition", 10);
		TransitionTo3 tr = t.AddComponent<TransitionTo3>();
		tr.cameraAnimation = cam;
		tr.player = player;
		tr.IgogorNormal = Go("Igogor");
		SetTransitionTo3 s = cam.gameObject.AddComponent<SetTransitionTo3>();
		s.player = player;
		s.GearFinal = Anim("Engrenage").gameObject;
		s.GearFinal.animation["GearFinal3-3"].length = 3;
		s.ObjectsRemove3_3 = Go("Portes");
		s.DoorSwitch = Anim("Porte").gameObject;
		Sound(s.DoorSwitch, "");
		openSwitchDoor tower = Door(30, 4);
		s.TowerSwitch = tower.gameObject;
		s.AreaToGo2 = Go("Arrivee", 20).transform;
		s.IgogorSpawnPoint = Go("Spawn", -10).transform;
		s.IgogorEnding = Go("IgogorFin");
		s.IgogorEnding.AddComponent<IgogorEnding>().ToGo = Go("Vide", 10).transform;
		GameObject fx = Level.Child(s.IgogorEnding, "CFX", Vector3.up);
		fx.AddComponent<ParticleSystem>();
		fx.AddComponent<FollowIgogor>().Igogor = s.IgogorEnding;
		// Kept inactive; the test then finds the active copy by Unity's "(Clone)" name suffix.
		s.IgogorEnding.SetActive(false);
		Press(t);
		// The press starts the cutscene camera, hides the normal follower and takes control from
		// the player.
		Assert.True(cam.enabled && !main.enabled && !tr.IgogorNormal.activeSelf && !player.GetComponent<PlayerController>().enabled);
		cam.SendMessage("setTheTransition");
		Engine.RunSeconds(1);
		// One second after setTheTransition the player is past x = 15, heading for x = 20, and the
		// door is opening with its sound.
		Assert.True(player.transform.position.x > 15 && s.DoorSwitch.animation.IsPlaying("Open") && s.DoorSwitch.audio.isPlaying);
		Assert.True(tower.isOpen && !s.ObjectsRemove3_3.activeSelf);
		cam.SendMessage("startTheLevel");
		GameObject f = GameObject.Find("IgogorFin(Clone)");
		// startTheLevel puts the new follower at its spawn point, x = -10, and gives control and
		// the main camera back.
		Near(s.IgogorSpawnPoint.position, f.transform.position);
		Assert.True(main.enabled && player.GetComponent<PlayerController>().enabled && s.GearFinal.animation.isPlaying);
		ParticleSystem ps = f.GetComponentsInChildren<ParticleSystem>()[0];
		Engine.RunSeconds(3);
		// After 3 s the attached effect stops emitting but stays on the follower's position; by
		// 3.8 s it emits again.
		Assert.False(ps.enableEmission);
		Near(f.transform.position, ps.transform.position);
		Engine.RunSeconds(0.8f);
		Assert.True(ps.enableEmission);
		Engine.RunSeconds(1.7f);
		// At 5.5 s the follower has a Rigidbody.
		Assert.NotNull(f.GetComponent<Rigidbody>());
		player.GetComponent<DetectCollision>().PersonnageMeurt();
		Engine.RunSeconds(2.1f);
		GameObject g = GameObject.Find("IgogorFin(Clone)");
		// The player's death brings a new follower back near the spawn point at x = -10.
		Assert.True(g != f && g.transform.position.x < -9);
	}

	[Fact]
	public void J38_FaderClearsThenDarkensAndLoadsTheNextLevelIfAny () {
		Player();
		// Two levels, so the fade-out has a next level to load.
		Application.levelCount = 2;
		GameObject t = Trigger("Fin", 0);
		t.SetActive(false);
		screenFader f = t.AddComponent<screenFader>();
		GUITexture g = (f.fadeToBlackPrefab = Go("Noir")).AddComponent<GUITexture>();
		g.color = Color.black;
		// Activation comes after fadeToBlackPrefab is set; the pixelInset check right after shows
		// the fader has been set up by then.
		t.SetActive(true);
		Assert.True(g.pixelInset == new Rect(0, 0, 1024, 768));
		Engine.RunSeconds(2.5f);
		// The opening fade has cleared by 2.5 s: alpha 0 and the texture disabled.
		Assert.True(!g.enabled && g.color.a == 0);
		Enter(t);
		Engine.RunSeconds(2);
		Assert.True(g.enabled && g.color.a >= 0.9f);
		// Entering the trigger darkens the screen to at least 0.9 alpha within 2 s and loads level
		// 1.
		Assert.Equal(1, Application.loadedLevel);
		f.SendMessage("EndScene");
		Engine.RunSeconds(1);
		// On level 1 of 2 there is no next level, so EndScene leaves the loaded level as it is.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void J39_BillboardFacesTheCameraPlanetSpinsPipeIsTinted () {
		Camera cam = Go("Camera").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(30, 60, 0);
		Billboard b = Go("Panneau").AddComponent<Billboard>();
		GameObject planet = Go("Planete"), ring = Level.Make("Anneau", Vector3.zero);
		planet.transform.rotation = Quaternion.Euler(0, 45, 0);
		RotationPlanete r = ring.AddComponent<RotationPlanete>();
		r.Planete = planet;
		r.Vitesse = 10;
		ring.SetActive(true);
		GameObject pipe = Go("Tuyau");
		pipe.AddComponent<Renderer>();
		pipe.AddComponent<TuyauxCentreColor>().isEmpty = true;
		Engine.RunSeconds(1);
		// The billboard points along the camera's back direction and shares its up vector.
		Near(cam.transform.rotation * Vector3.back, b.transform.forward);
		Near(cam.transform.up, b.transform.up);
		// Vitesse 10 over 1 s adds 10 degrees about z to the planet's (0, 45, 0), so the ring's up
		// matches Euler(0, 45, 10).
		Near(Quaternion.Euler(0, 45, 10) * Vector3.up, ring.transform.up);
		Assert.Equal(0.475f, pipe.renderer.material.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void J39_ShakesJitterAroundThePoseThenTheAnimatorReturns () {
		GameObject cam = Go("Camera", 3), rock = Go("Rocher", 5);
		Animator an = cam.AddComponent<Animator>();
		cam.AddComponent<CameraShake>();
		ShakeObject s = rock.AddComponent<ShakeObject>();
		s.isCamera = false;
		cam.SendMessage("Shake");
		s.Shake();
		Engine.Frame();
		float d = Vector3.Distance(cam.transform.position, new Vector3(3, 0, 0)), e = Vector3.Distance(rock.transform.position, new Vector3(5, 0, 0));
		// The camera shake disables its Animator and moves at most 0.5 from x = 3; the object
		// shake stays within 5e-5 of x = 5.
		Assert.True(!an.enabled && d > 0 && d <= 0.5f && e > 0 && e <= 5e-5f);
		Engine.RunSeconds(10.1f);
		// After 10.1 s the Animator is back on and the rock is at its first position.
		Assert.True(an.enabled);
		Assert.True(Vector3.Distance(rock.transform.position, new Vector3(5, 0, 0)) <= 5e-5f);
	}

	[Fact]
	public void J39_TextureScrollOffsetIsTimeTimesSpeed () {
		GameObject pipe = Level.Make("Tuyau", Vector3.zero);
		pipe.AddComponent<Renderer>();
		pipe.AddComponent<texturescroll>().scrollSpeed = 0.5f;
		pipe.SetActive(true);
		Engine.RunSeconds(4);
		// Speed 0.5 over 4 s gives a vertical offset of 2, checked to three decimals.
		Assert.Equal(2f, pipe.renderer.material.GetTextureOffset("_MainTex").y, 3);
	}
}
