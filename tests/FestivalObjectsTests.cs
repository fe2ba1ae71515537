/*
 * Drives the Festival scene, entered from Build, through host command lines and checks the timed
 * behaviour of its objects: the enemy kite, the AI kite's idle spells and timed runs, the 3D
 * walker, the cut and falling kites, a dropped item, the layer buttons and an animation reset. The
 * tests count each "wait 0.02" as one frame, so d seconds is checked as d * 50 frames. Private
 * state of the AI kite is read through reflection. Polling loops carry a frame cap, so a
 * transition that never comes ends in a failed assertion rather than a hang.
 */
using UnityEngine;
using Xunit;

public class FestivalObjectsTests : World
{
	/// <summary>
	/// Every test here plays Build and then Festival, so the Festival objects can be found by name
	/// in the scene list.
	/// </summary>
	public FestivalObjectsTests() { Do("play Build", "play Festival"); }

	[Fact]
	public void TheEnemyKiteShowsOneRandomKiteWithItsOwnPaperAndLosesItsTailAfterTwoSeconds()
	{
		EnemyDefault enemy = Find<EnemyDefault>("Inimigo");
		// Exactly one of the enemy's kites is active. Which one is chosen at random, so the next
		// lines use PipaIndex rather than a fixed index.
		Assert.Single(System.Array.FindAll(enemy.Pipas, p => p.activeSelf));
		Renderer shown = enemy.Pipas[enemy.PipaIndex].GetComponent<Renderer>();
		Assert.NotEqual("Papel Inimigo", shown.sharedMaterial.name);
		// The kite after the shown one keeps the enemy's own paper, wrapping with % 3. For
		// example, PipaIndex 2 checks index 0.
		Assert.Equal("Papel Inimigo", enemy.Pipas[(enemy.PipaIndex + 1) % 3].GetComponent<Renderer>().sharedMaterial.name);
		// The shown kite's texture must appear in one of the inventory's paper collections.
		Assert.Contains(Find<Inventario>("GameManager").ColecoesPapeis, c => System.Array.IndexOf(c.Colecoes, shown.material.mainTexture) >= 0);
		// Waiting 1.98 s and then one more frame brackets the two-second mark: the tail still has
		// a parent just before it and has none at it.
		Do("wait 1.98");
		Assert.NotNull(enemy.Rabiola.parent);
		Do("wait 0.02");
		Assert.Null(enemy.Rabiola.parent);
	}

	[Fact]
	public void TheAIKiteWaitsThenTurnsToItsHeadingAndFlies()
	{
		Transform kite = Object("Pipa AI").transform;
		Do("wait 2");
		// Two seconds in, the kite has not turned yet.
		Assert.Equal(0, kite.eulerAngles.z);
		Vector3 before = kite.position;
		// Polls one frame at a time, up to 250 frames (5 s), until the heading reaches 220
		// degrees.
		for (int frames = 0; frames < 250 && kite.eulerAngles.z != 220; frames++) Do("wait 0.02");
		Assert.Equal(220, kite.eulerAngles.z);
		Vector3 from = kite.position;
		Do("wait 0.2");
		Assert.Equal(220, kite.eulerAngles.z);
		// In 0.2 s the kite covers 3 units (checked to one decimal place), about 15 units per
		// second, while holding its heading.
		Assert.Equal(3, (kite.position - from).magnitude, 1);
		// At this heading the kite moves right and down: x grows and y falls.
		Assert.True(kite.position.x > from.x && kite.position.y < from.y);
	}

	/// <summary>
	/// Reads a non-public instance field of newPipaAI by name. A misspelt name makes GetField
	/// return null, and the GetValue call then throws.
	/// </summary>
	static T Private<T>(newPipaAI ai, string field)
	{
		return (T)typeof(newPipaAI).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ai);
	}

	[Fact]
	public void EveryTimedRunLastsItsWholeTimeAndTheKiteStopsTurningAfterIt()
	{
		newPipaAI ai = Find<newPipaAI>("Pipa AI");
		for (int run = 0; run < 2; run++)
		{
			// Waits up to 400 frames (8 s) for a run to start, shown by TempoMax becoming nonzero.
			for (int frames = 0; frames < 400 && ai.TempoMax == 0; frames++) Do("wait 0.02");
			int tempo = ai.TempoMax, flown = 0;
			Assert.NotEqual(0, tempo);
			// Steps one frame at a time while TempoMax stays nonzero, counting frames and checking
			// that the heading stays at 220 throughout.
			for (Do("wait 0.02"); ai.TempoMax != 0; Do("wait 0.02"), flown++) Assert.Equal(220, ai.transform.eulerAngles.z);
			// A run of tempo seconds must last from tempo * 50 - 3 to tempo * 50 frames. For tempo
			// 3 that is 147 to 150.
			Assert.InRange(flown, tempo * 50 - 3, tempo * 50);
			Do("wait 0.5");
			// Half a second after the run ends, the heading has moved past 220 but not beyond 250.
			Assert.InRange(ai.transform.eulerAngles.z, 221, 250);
			// Puts the kite back at x 20 before the second run.
			ai.transform.position = new Vector3(20, 30, 50);
		}
	}

	[Fact]
	public void OnTheLeftTheKiteIdlesItsWholeTimeEachTime()
	{
		newPipaAI ai = Find<newPipaAI>("Pipa AI");
		// A negative x puts the kite on the left, where the test expects the JustIdle movement.
		ai.transform.position = new Vector3(-20, 30, 50);
		for (int phase = 0; phase < 2; phase++)
		{
			// Waits up to 200 frames for the movement to become JustIdle.
			for (int frames = 0; frames < 200 && Private<PipaMovement>(ai, "Movement") != PipaMovement.JustIdle; frames++) Do("wait 0.02");
			Assert.Equal(PipaMovement.JustIdle, Private<PipaMovement>(ai, "Movement"));
			// RandonMax is read at the start of the phase as the idle length in seconds.
			float idle = Private<float>(ai, "RandonMax");
			int idled = 0;
			for (; Private<PipaMovement>(ai, "Movement") == PipaMovement.JustIdle; idled++) Do("wait 0.02");
			// Allows 2 frames short and 1 frame over. For example, RandonMax 2.5 gives 123 to 126
			// frames.
			Assert.InRange(idled, idle * 50 - 2, idle * 50 + 1);
		}
	}

	[Fact]
	public void TheWalkerFindsItsWaypointsByIdWalksToOnePausesAndMovesOn()
	{
		New3DAI walker = Find<New3DAI>("Inimigo 3D");
		Do("wait 0.02");
		// One frame after loading, the walker's Alvo list holds these waypoints in this order.
		Assert.Equal(new[] { "Local 4", "Local 2", "Local 1", "Local 1A", "Local 2A", "Local 4A" }, walker.Alvo.ConvertAll(t => t.name));
		Assert.True(walker._animator.GetBool("IdleEnemy"));
		// Allows up to 200 frames (4 s) for the walker to reach a waypoint and go idle.
		for (int frames = 0; frames < 200 && !walker.iIdle; frames++) Do("wait 0.02");
		Assert.True(walker.iIdle);
		Vector3 stop = walker.transform.position;
		// The walker stops within 1 unit of its current target waypoint.
		Assert.True((stop - walker.Alvo[walker.CurrentIndex].position).magnitude <= 1);
		Do("wait 1.4");
		// It stays exactly in place for 1.4 s.
		Assert.Equal(stop, walker.transform.position);
		bool movedOn = false;
		// It must then leave idle within 90 more frames (1.8 s).
		for (int frames = 0; frames < 90 && !movedOn; frames++)
		{
			Do("wait 0.02");
			movedOn = !walker.iIdle;
		}
		Assert.True(movedOn);
	}

	[Fact]
	public void ACutKiteHidesItsParentAtFiveSeconds()
	{
		// Waiting 4.98 s and then one more frame brackets the five-second mark.
		Do("wait 4.98");
		Assert.True(Object("Pipa Cortada").activeSelf);
		Do("wait 0.02");
		Assert.False(Object("Pipa Cortada").activeSelf);
	}

	[Fact]
	public void AFallingKiteDropsAfterFiveSecondsAndHidesAtFifteen()
	{
		Transform queda = Object("Queda").transform;
		Do("wait 4.98");
		Assert.True(Object("Seta").activeSelf);
		Assert.Equal(0, queda.position.y);
		// Once the drop begins, the arrow is hidden, and a second later the falling object is
		// below -4.
		Do("wait 0.02", "wait 1");
		Assert.False(Object("Seta").activeSelf);
		Assert.True(queda.position.y < -4);
		// 5 + 1 + 8.98 = 14.98 s, so the next frame reaches fifteen.
		Do("wait 8.98");
		Assert.True(Object("Pipa Caindo").activeSelf);
		Do("wait 0.02");
		Assert.False(Object("Pipa Caindo").activeSelf);
	}

	[Fact]
	public void AnItemBelowMinusSeventySetsTheMultiplierAndAPrizeCoinAppearsInTheBox()
	{
		// These fields are static and keep any values set earlier in the process, so they are
		// reset before the item falls for 3 s.
		NewPipaControl.fatorMultiplicacao = 1;
		NewPipaControl.UpdateGUI = false;
		Do("wait 3");
		Assert.Null(GameObject.Find("Item Caindo"));
		Assert.Equal(2, NewPipaControl.fatorMultiplicacao);
		Assert.True(NewPipaControl.UpdateGUI);
		GameObject coin = GameObject.Find("Moeda(Clone)");
		Assert.NotNull(coin);
		Vector3 p = coin.transform.position;
		// The coin must lie within x -10..10, y -5..5 and z 0..2, and only one copy may exist.
		Assert.True(p.x >= -10 && p.x <= 10 && p.y >= -5 && p.y <= 5 && p.z >= 0 && p.z <= 2);
		Assert.Single(Engine.sceneObjects, g => g.name == "Moeda(Clone)");
	}

	[Fact]
	public void LayersMoveTheShownPartsOnlyAndTheBridleGoesToItsOwn()
	{
		Inventario inv = Find<Inventario>("GameManager");
		GameObject hidden = inv.PipasGameObject[1];
		// PipasGameObject[1] is given layer 5 so the test can see that the buttons leave it
		// unchanged.
		hidden.layer = 5;
		Do("click CamadaFrente");
		// CamadaFrente moves the shown kite and the bridle to layer 14.
		Assert.Equal(14, inv.PipasGameObject[0].layer);
		Assert.Equal(14, inv.CabrestoGeral.layer);
		Assert.Equal(5, hidden.layer);
		Do("click CamadaNormal");
		Assert.Equal(0, inv.PipasGameObject[0].layer);
		Assert.Equal(0, inv.lineRenderer.gameObject.layer);
		// CamadaNormal puts the kite and the line back on layer 0, while the bridle goes to layer
		// 13.
		Assert.Equal(13, inv.CabrestoGeral.layer);
		Assert.Equal(5, hidden.layer);
	}

	[Fact]
	public void EndAnimClearsTheAnimatorFlagsAndItself()
	{
		EndAnim end = Find<EndAnim>("Animacao");
		// All four flags are set, and one frame later all of them must be false.
		end._animator.SetBool("Red", true);
		end._animator.SetBool("Added", true);
		end.EndRed = end.EndGreen = true;
		Do("wait 0.02");
		Assert.False(end._animator.GetBool("Red") || end._animator.GetBool("Added") || end.EndRed || end.EndGreen);
	}
}
