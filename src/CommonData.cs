/*
 * Serializable container bundling the menu ad, discount, exit page and more-games fields.
 */
using System;

[Serializable]
public class CommonData {
	public MenuAd MenuAd;
	public Discount Discount;
	public ExitPage ExitPage;
	public string MoreGames;
	public MiniMoreGames MiniMoreGames;
}
