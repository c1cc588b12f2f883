using System.IO;
using UnityEngine;
using Xunit;

public class ArenaOptionsTests
{
	[Fact]
	public void SavedOptionsLandInTheDataFolderAndAreReadBack()
	{
		string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(data);
		Host.DataPath = data;
		YeAllMightyArenaOptions.VictoryPoints = 7;
		YeAllMightyArenaOptions.RoundLength = 30;
		YeAllMightyArenaOptions.Rounds = 5;
		YeAllMightyArenaOptions.Mode = ScoringModes.KoH;
		YeAllMightyArenaOptions.ArenaID = 3;
		YeAllMightyArenaOptions.QuickPick = true;
		YeAllMightyArenaOptions.FriendlyFire = false;
		YeAllMightyArenaOptions.SelMod = SelectionModes.AllRandom;
		YeAllMightyArenaOptions.SaveOrptions();

		Assert.Equal(new byte[] { 7, 30, 5, 3, 3, 1, 0, 3 }, File.ReadAllBytes(Path.Combine(data, "ADN.cdn")));
		YeAllMightyArenaOptions.VictoryPoints = 1;
		YeAllMightyArenaOptions.Mode = ScoringModes.Survival;
		YeAllMightyArenaOptions.QuickPick = false;
		YeAllMightyArenaOptions.Initialize();
		Assert.Equal(7, YeAllMightyArenaOptions.VictoryPoints);
		Assert.Equal(ScoringModes.KoH, YeAllMightyArenaOptions.Mode);
		Assert.True(YeAllMightyArenaOptions.QuickPick);
	}
}
