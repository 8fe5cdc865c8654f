using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests {
	static string NewDataPath() {
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		Application.dataPath = dir + "/Data";
		Global.SaveLoad = null;
		Global.UserData = null;
		return dir;
	}

	[Fact]
	public void SavedRecordReadsBackEqual() {
		string dir = NewDataPath();
		Global.LoadData();
		Assert.Equal(10, Global.UserData.Coin);
		Global.UserData.Coin = 1234;
		Global.UserData.Exp = 56;
		Global.UserData.NoAds = 1;
		Global.UserData.Reserve1 = 1;
		Global.UserData.fTrained[0] = true;
		Global.UserData.fTrained[9] = true;
		Global.SaveData();
		Assert.True(File.Exists(Path.Combine(dir, "LogoData.unity3d")));
		Global.UserData = null;
		Global.LoadData();
		csUserData d = Global.UserData;
		Assert.Equal(new[] { 1234, 56, 1, 1 }, new[] { d.Coin, d.Exp, d.NoAds, d.Reserve1 });
		Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, true }, d.fTrained);
	}
}
