/*
 * Tests the prize wheel in Build: spinning, closing, and stopping with and without the network,
 * plus the single payout. The stopped wheel is read by finding which of the six segments lies
 * nearest the Palha pointer. The gold or cash expected for that segment is then checked one second
 * later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WheelTests : World
{
	public WheelTests() { Do("play Build"); }

	static Rigidbody2D Wheel { get { return Find<Rigidbody2D>("Disco"); } }

	[Fact]
	public void TheWheelShowsTurningAndHides()
	{
		Do("click GirarRoda", "wait 1");
		Assert.True(Wheel.gameObject.activeSelf);
		Assert.True(Object("Parar").activeSelf);
		Assert.False(Object("GirarRoda").activeSelf);
		// A negative angular velocity is the turning direction.
		Assert.True(Wheel.angularVelocity < 0);
		// While the wheel shows, its camera's culling mask is 0. Once the wheel is closed, the
		// mask is layer 13 only.
		Assert.Equal(0, Find<Camera>("Camera da Roda").cullingMask);
		Do("click FecharRoda");
		Assert.False(Wheel.gameObject.activeSelf);
		Assert.True(Object("GirarRoda").activeSelf);
		Assert.Equal(1 << 13, Find<Camera>("Camera da Roda").cullingMask);
		// After closing, key U leaves the wheel turning.
		Do("key U");
		Assert.True(Wheel.angularVelocity < 0);
	}

	[Fact]
	public void WithNoNetworkAStopShowsSemConexaoAndTheWheelKeepsTurning()
	{
		// With the network off, tapping Parar shows SemConexao and no ad, and 10 s later the wheel
		// still spins faster than -1000.
		Do("click GirarRoda", "network off", "tap Parar", "wait 10");
		Assert.True(Object("SemConexao").activeSelf);
		Assert.DoesNotContain("Ad 1 shown", Engine.log);
		Assert.True(Wheel.angularVelocity < -1000);
	}

	[Fact]
	public void AStopShowsAnAdAndTheWheelPaysOnceForTheSegmentUnderThePointer()
	{
		// The gold each of these segments pays. Any other segment pays 60 cash instead.
		var gold = new Dictionary<string, int> { { "Amarelo", 2 }, { "Laranja", 1 }, { "Rosa", 1 }, { "Azul", 2 } };
		Do("click GirarRoda", "wait 0.3", "tap Parar");
		Assert.Contains("Ad 1 shown", Engine.log);
		Do("wait 10");
		// Ten seconds after the stop, the wheel has come to rest.
		Assert.Equal(0, Wheel.angularVelocity);
		Transform under = null;
		foreach (string name in new[] { "Amarelo", "Verde", "Laranja", "Vermelho", "Rosa", "Azul" })
		{
			Transform segment = Object(name).transform;
			// The segment nearest the pointer wins. On a tie, the earlier name in the list stays.
			if (under == null || (segment.position - Object("Palha").transform.position).magnitude < (under.position - Object("Palha").transform.position).magnitude) under = segment;
		}
		Inventario inv = Find<Inventario>("GameManager");
		Do("wait 1");
		if (gold.ContainsKey(under.name))
		{
			Assert.Equal(gold[under.name], PlayerPrefs.GetInt("dinheiro_OURO"));
			Assert.Equal(3000, inv.dinheiro_DINHEIRO);
		}
		else
		{
			Assert.Equal(3060, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
			Assert.Equal(0, inv.dinheiro_OURO);
		}
		Assert.Same(under.GetChild(0).GetComponent<SpriteRenderer>().sprite, Find<Image>("PremioSprite").sprite);
		Assert.True(Object("Ganhou").activeSelf);
		// "Premio" is logged exactly once, so the prize is paid once.
		Assert.Single(Engine.log.FindAll(line => line == "Premio"));
	}
}
