using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectTests : Host
{
	/// <summary>
	/// Looks up the type named "money" plus the index in the scripts' assembly and wires its obj to
	/// the HUD before Awake; an index with no such type leaves GetType null, and Make fails on it.
	/// </summary>
	static Component Pickup (int i, MoneySave save)
	{
		return Make (typeof (MoneySave).Assembly.GetType ("money" + i), p => p.obj = save.gameObject);
	}

	[Fact]
	public void EachPickupGivesItsResourceOnceAndIsRemoved ()
	{
		MoneySave save = Hud ();
		Collider player = Body ("Player"), target = Body ("Target");
		// Makes money0 to money37 in order, so an index in pickups matches the number in the type
		// name.
		Component[] pickups = Enumerable.Range (0, 38).Select (i => Pickup (i, save)).ToArray ();
		Run ();
		// The first fifteen are entered by a Player body and the rest by a Target body, the same
		// split the tag test below expects.
		for (int i = 0; i < 38; i++) {
			dynamic p = pickups [i];
			// These five open a panel on entry, and Take must hide it again.
			if (new[] { 7, 8, 11, 13, 14 }.Contains (i)) {
				Enter (p, player);
				Assert.True (p.panel.activeSelf);
				p.Take ();
				Assert.False (p.panel.activeSelf);
			} else
				Enter (p, i < 15 ? player : target);
		}
		Run ();
		// Removals apply at the end of the frame run just above.
		Assert.All (pickups, p => Assert.True (p == null));
		// Each of the first fifteen must take its ship with it.
		Assert.All (pickups.Take (15), p => Assert.True (((dynamic)p).ship == null));
		// The HUD totals expected after all 38 pickups have been taken once.
		Assert.Equal ((11, 9, 65000, 10), (save.Wood, save.Stone, save.pox, save.Gold));
		// Every entry of sum must read 1, one for each pickup taken.
		Assert.All (save.sum, taken => Assert.Equal (1, taken));
		Assert.True (Playing (save.gameObject));
	}

	[Fact]
	public void APickupTakenBeforeIsRemovedAtStartWithItsShip ()
	{
		MoneySave save = Hud ();
		// Marking index 0 of sum before Awake makes money0 and its ship disappear within two
		// frames, with no wood given.
		save.sum [0] = 1;
		dynamic pickup = Pickup (0, save);
		Run (0.5f);
		Assert.True (pickup == null && pickup.ship == null);
		Assert.Equal (0, save.Wood);
	}

	[Fact]
	public void PickupsAnswerOnlyToTheirOwnTag ()
	{
		MoneySave save = Hud ();
		Component wood = Pickup (0, save), money = Pickup (15, save);
		Run ();
		Enter (wood, Body ("Target"));
		Enter (money, Body ("Player"));
		Enter (money, Body ("Player"), "OnTriggerStay");
		Run ();
		Assert.False (wood == null || money == null);
		Assert.Equal (0, save.Wood + save.pox);
		// The Player's OnTriggerStay must leave money15 at its starting height of 0.
		Assert.Equal (0f, money.transform.position.y);
	}

	[Fact]
	public void AMoneyPickupRisesWhileTheTargetStays ()
	{
		Component money = Pickup (15, Hud ());
		Run ();
		Enter (money, Body ("Target"), "OnTriggerStay");
		// The expected height is 13 times 0.25, the deltaTime left set by the single Run frame,
		// since the message is sent between frames.
		Assert.Equal (13f * 0.25f, money.transform.position.y);
	}

	[Theory]
	[InlineData (typeof (buyTruck), 50000, 3, "ind1")]
	[InlineData (typeof (buyMonster), 60000, 4, "ind2")]
	[InlineData (typeof (buyQuadrobike), 30000, 2, "ind3")]
	[InlineData (typeof (buyMoto), 30000, 2, "ind4")]
	public void BuyingAVehiclePaysSetsItsFlagAndRemovesTheZone (Type type, int pox, int gold, string flag)
	{
		MoneySave save = Hud ();
		dynamic zone = Make (type, z => z.obj = save.gameObject);
		Run ();
		Assert.False (zone.BuyButton.activeSelf);
		Enter (zone, Body ("Player"));
		Assert.True (zone.BuyButton.activeSelf);
		// One over the price: for the truck, paying 50000 out of 50001 must leave exactly 1 pox,
		// and the Gold must go to 0.
		save.pox = pox + 1;
		save.Gold = gold;
		zone.Buy ();
		Run ();
		Assert.Equal ((1, 0, 1), (save.pox, save.Gold, (int)typeof (MoneySave).GetField (flag).GetValue (save)));
		// zone is destroyed, yet its Audio field still reads, because destroyed objects only
		// compare equal to null.
		Assert.True (zone == null && Playing (zone.Audio));
		// A zone made after the purchase must be gone after its first frame, as its flag is
		// already set.
		zone = Make (type, z => z.obj = save.gameObject);
		Run ();
		Assert.True (zone == null);
	}

	[Theory]
	[InlineData (49999, 3)]
	[InlineData (50000, 2)]
	public void APurchaseShortOfEitherResourceShowsThePanelForASecond (int pox, int gold)
	{
		MoneySave save = Hud ();
		buyTruck zone = Make<buyTruck> (z => z.obj = save.gameObject);
		Run ();
		save.pox = pox;
		save.Gold = gold;
		zone.Buy ();
		// Three frames make 0.75 s with the panel still up; the next Run reaches 1 s, where the
		// panel must be hidden, nothing paid and the zone still present.
		Run (0.75f);
		Assert.True (zone.panel.activeSelf);
		Run ();
		Assert.False (zone.panel.activeSelf || zone == null);
		Assert.Equal ((pox, gold, 0), (save.pox, save.Gold, save.ind1));
	}

	[Fact]
	public void OnlyThePlayerOpensABuyZone ()
	{
		buyTruck zone = Make<buyTruck> (z => z.obj = Hud ().gameObject);
		Run ();
		Enter (zone, Body ("Target"));
		Assert.False (zone.BuyButton.activeSelf);
	}

	[Fact]
	public void BuildingTheShipPaysAndTurnsItsTriggerOn ()
	{
		MoneySave save = Hud ();
		BuildShip ship = Make<BuildShip> (b => b.obj = save.gameObject);
		Run ();
		Assert.False (ship.trigger.activeSelf);
		Enter (ship, Body ("Player"));
		Assert.True (ship.BuildButton.activeSelf);
		save.Wood = 11;
		save.Stone = 9;
		ship.Buy ();
		Run ();
		// 11 wood and 9 stone must both go to 0 and set ind5.
		Assert.Equal ((0, 0, 1), (save.Wood, save.Stone, save.ind5));
		// The ship object is removed, but its trigger stays on and its sound plays.
		Assert.True (ship.trigger.activeSelf && Playing (ship.Audio) && ship == null);
		Assert.False (ship.bita.activeSelf || ship.vran.activeSelf || ship.BuildButton.activeSelf);
		// A BuildShip made after ind5 is set must turn its trigger on and remove itself at its
		// first frame.
		ship = Make<BuildShip> (b => b.obj = save.gameObject);
		Run ();
		Assert.True (ship.trigger.activeSelf && ship == null);
		Assert.False (ship.bita.activeSelf || ship.vran.activeSelf);
	}

	[Theory]
	[InlineData (10, 9)]
	[InlineData (11, 8)]
	public void AShipShortOfEitherResourceShowsThePanelForTwoSeconds (int wood, int stone)
	{
		MoneySave save = Hud ();
		BuildShip ship = Make<BuildShip> (b => b.obj = save.gameObject);
		Run ();
		save.Wood = wood;
		save.Stone = stone;
		ship.Buy ();
		// Seven frames make 1.75 s; the eighth frame reaches 2 s.
		Run (1.75f);
		Assert.True (ship.panel.activeSelf);
		Run ();
		Assert.False (ship.panel.activeSelf || ship.trigger.activeSelf);
		Assert.Equal ((wood, stone, 0), (save.Wood, save.Stone, save.ind5));
	}
}
