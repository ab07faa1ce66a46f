// Rules of the game's own service classes that the job tests don't reach: the text lookup's
// fallbacks and an unknown language, and the server data read from its shipped file.
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ServicesTests
	{
		[Fact]
		public void TextsFallBackToEnglishThenToTheKeyAndAnUnknownLanguageChangesNothing()
		{
			new Play().Do("wait 1");
			LanguageHandler.Instance.SetLanguageIndex("Español");
			Assert.Equal("Tiburón Martillo", LanguageHandler.GetCurrentLanguageText("SHARK3"));
			Assert.Equal("Hammer Head Unlocked", LanguageHandler.GetCurrentLanguageText("Hammer Head Unlocked"));

			LanguageHandler.Instance.SetLanguageIndex("Klingon");
			Assert.Equal(1, LanguageHandler.currentLanguageIndex);
			Assert.Equal(1, PlayerPrefs.GetInt(GameConstants_CaltaVo.LANGUAGE_INDEX));
			LanguageHandler.Instance.SetLanguageIndex("English");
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
