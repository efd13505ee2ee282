/*
 * Drives the character shop scene (index 3) through PlayerSelection. It checks which buy, lock,
 * select and player objects are active as the player pages through three characters, how the Buy
 * and IfBuy prefs keys gate them, and how buying spends TotalCoins. Prefs are changed and the
 * scene is reopened, so each check sees what the shop reads when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	static PlayerSelection Shop ()
	{
		Open (3);
		return Object.FindObjectOfType<PlayerSelection> ();
	}

	/// <summary>
	/// Active objects are listed in a fixed order, so "BuyP1,Lock1,Player1" means the first
	/// character is shown unbought.
	/// </summary>
	static string Shown (PlayerSelection s) => string.Join (",", new[] {
		s.BuyP1.gameObject, s.BuyP2.gameObject, s.BuyP3.gameObject, s.Lock1, s.Lock2, s.Lock3,
		s.SelectButton[0].gameObject, s.SelectButton[1].gameObject, s.SelectButton[2].gameObject,
		s.player[0], s.player[1], s.player[2] }.Where (g => g.activeSelf).Select (g => g.name));

	[Fact]
	public void NavigationFollowsTheBuyKeys ()
	{
		var shop = Shop ();
		Assert.Equal ("BuyP1,Lock1,Player1", Shown (shop));
		shop.Next1 ();
		Assert.True (shop.animation.IsPlaying ("p1,p2"));
		Assert.Equal ("BuyP2,Lock2,Player2", Shown (shop));
		Assert.True (shop.ButtonN[1].gameObject.activeSelf && shop.ButtonP[0].gameObject.activeSelf && !shop.ButtonN[0].gameObject.activeSelf);
		shop.previous1 ();
		Assert.Equal ("BuyP1,Lock1,Player1", Shown (shop));
		Assert.True (shop.ButtonN[0].gameObject.activeSelf);

		// With both keys set for characters 1 and 2, they show Select in place of buy and lock,
		// while the third stays locked.
		foreach (var key in new[] { "Buy1", "IfBuy1", "Buy2", "IfBuy2" })
			PlayerPrefs.SetInt (key, 1);
		shop = Shop ();
		Assert.Equal ("Select1,Player1", Shown (shop));
		shop.Next1 ();
		Assert.Equal ("Select2,Player2", Shown (shop));
		shop.Next2 ();
		Assert.Equal ("BuyP3,Lock3,Player3", Shown (shop));
		Assert.True (shop.ButtonP[1].gameObject.activeSelf && !shop.ButtonN[1].gameObject.activeSelf);
		shop.previous2 ();
		Assert.Equal ("Select2,Player2", Shown (shop));
		shop.previous1 ();
		Assert.Equal ("Select1,Player1", Shown (shop));

		// Player 3 costs 2000, leaving 1000 for player 2. Paging away and back shows that both
		// purchases stick.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("TotalCoins", 3000);
		shop = Shop ();
		shop.Next1 ();
		shop.Next2 ();
		shop.BuyPlayer3 ();
		shop.previous2 ();
		shop.Next2 ();
		Assert.Equal ("Select3,Player3", Shown (shop));
		shop.previous2 ();
		shop.BuyPlayer2 ();
		shop.previous1 ();
		shop.Next1 ();
		Assert.Equal ("Select2,Player2", Shown (shop));
	}

	[Fact]
	public void BuyingSpendsTheCoinsOnlyWhenThereAreEnough ()
	{
		PlayerPrefs.SetInt ("TotalCoins", 1200);
		var shop = Shop ();
		// 1200 minus the price leaves 700, so player 1 costs 500. The purchase opens the success
		// panel, hides Back and writes IfBuy1.
		shop.BuyPlayer1 ();
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.True (shop.SuccessPanel.activeSelf);
		Assert.False (shop.Backb.gameObject.activeSelf);
		Assert.Equal ("Select1,Player1", Shown (shop));
		Assert.Equal (1, PlayerPrefs.GetInt ("IfBuy1"));
		// The coin label catches up only on the next frame.
		Frames.Step ();
		Assert.Equal ("700", shop.TotalCoinsText.text);
		// 700 is too little for player 2, so the sorry panel opens and nothing is spent or
		// written.
		shop.BuyPlayer2 ();
		Assert.True (shop.SorryPanel.activeSelf);
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Buy2"));

		PlayerPrefs.SetInt ("TotalCoins", 2000);
		Frames.Step ();
		// 2000 exactly pays for player 3, leaving 0.
		shop.BuyPlayer3 ();
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Buy3"));
		shop.select2 ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Buy2"));

		// Back clears NextButtonClicked and loads the menu scene on the next frame.
		GamePlay.NextButtonClicked = true;
		shop.Back ();
		Assert.False (GamePlay.NextButtonClicked);
		Frames.Step ();
		Assert.Equal (1, Application.loadedLevel);
	}
}
