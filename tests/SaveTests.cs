/*
 * Checks that the profile survives a write to disk and a read back, and that csEncodedData
 * round-trips values. SaveData writes an XML file into the folder that Game.Fresh returns, and
 * clearing SaveLoad before LoadData makes the values come back from that file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests {
	[Fact]
	public void SavedRecordReadsBackEqual() {
		string dir = Game.Fresh();
		Global.LoadData();
		Assert.Equal(10, Global.UserData.Coin);
		csUserData d = Global.UserData;
		d.Coin = 1234; d.Exp = 56; d.NoAds = 1; d.Checked = 3; d.Reserve1 = 1; d.Reserve3 = 7; d.Reserve4 = -2; d.Reserve5 = 9;
		d.fTrained[0] = d.fTrained[9] = true;
		Global.SaveData();
		string xml = File.ReadAllText(Path.Combine(dir, "LogoData.unity3d"));
		Assert.Contains("<Data1>", xml);
		// The tag is present but the coin value is not in plain text, so fields are stored
		// encoded.
		Assert.DoesNotContain("<Data1>1234<", xml);
		Global.SaveLoad = null;
		Global.LoadData();
		d = Global.UserData;
		Assert.Equal(new[] { 1234, 56, 1, 3, 1, 7, -2, 9 }, new[] { d.Coin, d.Exp, d.NoAds, d.Checked, d.Reserve1, d.Reserve3, d.Reserve4, d.Reserve5 });
		Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, true }, d.fTrained);
	}

	[Fact]
	public void EncodingRoundTripsAndAFieldThatDoesNotDecodeReadsZero() {
		string encoded = new csEncodedData("-1234567890", string.Empty).GetEncodedData();
		// An 11-character value encodes to 33 characters and decodes back exactly.
		Assert.Equal(33, encoded.Length);
		Assert.Equal("-1234567890", new csEncodedData(string.Empty, encoded).GetOriginData());
		// Decoding arbitrary text returns a string instead of throwing.
		Assert.Equal("A", new csEncodedData(string.Empty, "999").GetOriginData());

		SaveStructure.GameItems items = new SaveStructure.GameItems(new csUserData { Coin = 77, Exp = 5 });
		// Fields that don't decode to a number give zero coins and experience, and the trained
		// flags default to false.
		items.Data1 = "999999";
		items.Data2 = string.Empty;
		csUserData d = items.GetUserData();
		Assert.Equal(0, d.Coin);
		Assert.Equal(0, d.Exp);
		Assert.False(d.fTrained[0]);
	}
}
