// Rules of the game's own service classes: purchases reach their reward only when paid, texts
// follow the chosen language, and the server data comes from its shipped file.
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
	public class ServicesTests
	{
		[Fact]
		public void APurchaseGrantsItsProductOnlyWhenPaid()
		{
			new Play().Do("wait 2");
			PluginManager.Instance.PurchaseProduct(PluginManager.ProductId.UnlockAllSharks, PluginManager.InAppPriceType.Normal);
			Assert.Equal(2, GameDataHandler.Instance.GetSharkLock(SharkType.SHARK5));

			Assert.True(UnityPurchasing.TestCompletePurchase(InappPurchaseHandler.Instance.InAppProducts[1]));
			Assert.Equal(12000, GameDataHandler.Instance.GetGold());
			Assert.True(UnityPurchasing.TestCompletePurchase(InappPurchaseHandler.Instance.InAppProducts[14]));
			Assert.Equal(0, GameDataHandler.Instance.GetSharkLock(SharkType.SHARK5));
			Assert.True(InappPurchaseHandler.Instance.products[InappPurchaseHandler.Instance.InAppProducts[14]].hasReceipt);
		}

		[Fact]
		public void ChoosingALanguageRewritesEveryObservedTextAndIsSaved()
		{
			new Play().Do("wait 1");
			UITextObserver observer = null;
			EngineLoop.Build(() =>
			{
				observer = new GameObject("Title").AddComponent<UITextObserver>();
				observer.textHolder = observer.gameObject.AddComponent<UnityEngine.UI.Text>();
				observer.key = "SHARK3";
			});
			Assert.Equal("Hammer Head", observer.textHolder.text);

			LanguageHandler.Instance.SetLanguageIndex("Español");
			Assert.Equal("Tiburón Martillo", observer.textHolder.text);
			Assert.Equal(1, PlayerPrefs.GetInt(GameConstants_CaltaVo.LANGUAGE_INDEX));
			Assert.Equal("Hammer Head Unlocked", LanguageHandler.GetCurrentLanguageText("Hammer Head Unlocked"));

			LanguageHandler.Instance.SetLanguageIndex("Klingon");
			Assert.Equal(1, LanguageHandler.currentLanguageIndex);
			LanguageHandler.Instance.SetLanguageIndex("English");
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ServerDataIsReadFromTheShippedFileWithNoPromoCode()
		{
			new Play().Do("wait 1");
			Assert.NotNull(ServerDataHandler.Instance.BaseData);
			Assert.Empty(ServerDataHandler.Instance.BaseData.GamePromo);
			Assert.True(ServerDataHandler.Instance.BaseData.newworldneed > 0);
		}
	}
}
