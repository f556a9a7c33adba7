/*
 * Tests GunSelection. Open sets the level, builds the selector under a Panel parent (which
 * BackButton hides), gives it four guns and steps once. Even levels offer all four guns and odd
 * levels two. Locked guns show the lock button and make PlayButton open the lock dialog. Purchases
 * are stored in PlayerPrefs, and playing an open gun saves SelectedWeapon and loads BoatScene or
 * BeachScene by level parity.
 */
using UnityEngine;
using Xunit;

public class GunSelectionTests : HostTest
{
	GunSelection Open(int level)
	{
		PlayerPrefs.SetInt("level", level);
		GunSelection gs = Comp<GunSelection>("GunSelection", Obj("Panel").transform);
		gs.PH = gs.gameObject.AddComponent<PurchaseHandler>();
		gs.AllGuns = new[] { Obj("SpearGun"), Obj("RifleGun"), Obj("SpearThrow"), Obj("BowArrow") };
		gs.LockBtn = Obj("Lock");
		gs.LockDialogue_ = Obj("LockDialogue");
		gs.Loading_ = Obj("Loading");
		EngineHost.Step();
		return gs;
	}

	[Fact]
	public void LockedGunsStayLockedUnpaidAndOpenGunLoadsBoatScene()
	{
		GunSelection gs = Open(2);
		Assert.Equal(4, gs.Guns_.Length);
		// Index 1 is locked, 2 is free and 3 is locked; an unpaid Buy only logs the purchase and
		// leaves the lock.
		gs.SwitchRight();
		Assert.True(gs.LockBtn.activeSelf);
		Assert.False(gs.AllGuns[0].activeSelf);
		gs.PlayButton();
		Assert.True(gs.LockDialogue_.activeSelf);
		gs.Buy_Btn_Clik();
		gs.Cross_Btn_Clik();
		Assert.False(gs.LockDialogue_.activeSelf);
		gs.PlayButton();
		Assert.True(gs.LockDialogue_.activeSelf);
		gs.SwitchRight();
		Assert.False(gs.LockBtn.activeSelf);
		gs.SwitchRight();
		Assert.True(gs.LockBtn.activeSelf);
		gs.Buy_Btn_Clik();
		Assert.True(Logged("Purchase Bow_Arrow_Unlock"));
		gs.PlayButton();
		Assert.True(gs.LockDialogue_.activeSelf);
		Assert.Empty(EngineHost.loadedScenes);
		// Three steps left return to index 0, the free SpearGun, which loads BoatScene for level
		// 2.
		gs.SwitchLeft();
		gs.SwitchLeft();
		gs.SwitchLeft();
		Assert.False(gs.LockBtn.activeSelf);
		gs.PlayButton();
		Assert.Equal("SpearGun", PlayerPrefs.GetString("SelectedWeapon"));
		Assert.Equal("BoatScene", Application.loadedLevelName);
		Assert.True(gs.Loading_.activeSelf);
		gs.BackBtn_Click();
		Assert.Equal("LevelSelection_New", Application.loadedLevelName);
		gs.BackButton();
		Assert.False(gs.transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void PaidRifleOpensOnOddLevelOfTwoGunsAndLoadsBeachScene()
	{
		GunSelection gs = Open(1);
		Assert.Equal(2, gs.Guns_.Length);
		// With two guns, a second step right stays at the last index, 1, instead of wrapping.
		gs.SwitchRight();
		gs.SwitchRight();
		Assert.Equal(1, gs.currentIndex);
		// The paid Buy stores Rifle_Gun_Unlock = 1, so PlayButton no longer shows the lock dialog.
		gs.PH.storeAnswersPaid = true;
		gs.Buy_Btn_Clik();
		Assert.Equal(1, PlayerPrefs.GetInt("Rifle_Gun_Unlock"));
		gs.PlayButton();
		Assert.False(gs.LockDialogue_.activeSelf);
		Assert.Equal("RifleGun", PlayerPrefs.GetString("SelectedWeapon"));
		Assert.Equal("BeachScene", Application.loadedLevelName);
	}
}
