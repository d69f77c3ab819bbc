using UnityEngine;
using System.Collections;

/// <summary>
/// Where the game is, for the ad bridge, and the cross-promotion list.
/// </summary>
public class AdConstants {

	public enum States {
		OnMainMenu,
		OnMoreGames,
		OnHalfSummaryMenu,
		OnGameOver,
		OnPlaying,
		OnRewarded
	}

	public static States currentState = States.OnMainMenu;

	/// <summary>
	/// Pairs of icon URL and store package id: even entries are icons, odd entries packages.
	/// </summary>
	public static string[] crossPromoArray = {
		"https://example.com/promo/icon1.png", "com.example.promo1",
		"https://example.com/promo/icon2.png", "com.example.promo2"
	};

}
