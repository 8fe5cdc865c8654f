/*
 * Converts the user record to and from eight strings for binary serialization. Each numeric field
 * is turned to text and passed through csEncodedData on save, and read back with GetOriginData and
 * int.TryParse on load. Text that fails to parse becomes 0. The outer SaveStructure writes nothing
 * of its own.
 */
using System.Runtime.Serialization;

// define serializable class
[System.Serializable]
public class SaveStructure : ISerializable {

	public SaveStructure()
	{
		
	}

	public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		
	}
	
	
	/// <summary>
	/// The deserializing constructor and GetObjectData must use the same Data1 to Data8 keys, or
	/// saved files will no longer load.
	/// </summary>
	[System.Serializable]
	public class GameItems : ISerializable {

		public string DataPrefix;
		public string DataSuffix;
		public string Data1;
		public string Data2;
		public string Data3;
		public string Data4;
		public string Data5;
		public string Data6;
		public string Data7;
		public string Data8;

		public GameItems()
		{
			Data1 = string.Empty;
			Data2 = string.Empty;
			Data3 = string.Empty;
			Data4 = string.Empty;
			Data5 = string.Empty;
			Data6 = string.Empty;
			Data7 = string.Empty;
			Data8 = string.Empty;
		}

		public GameItems(csUserData userdata)
		{
			csEncodedData	Encode = new csEncodedData(userdata.Coin.ToString(),string.Empty);
			Data1 = Encode.GetEncodedData();
			Encode = new csEncodedData(userdata.Exp.ToString(),string.Empty);
			Data2 = Encode.GetEncodedData();
			// NoAds and Checked are joined as decimal text. For example, 1 and 0 give "10", which
			// GetUserData splits back with /10 and %10. This works only while Checked is a single
			// digit.
			string data = userdata.NoAds.ToString() + userdata.Checked.ToString();
			Encode = new csEncodedData(data,string.Empty);
			Data3 = Encode.GetEncodedData();
			Encode = new csEncodedData(userdata.Reserve1.ToString(),string.Empty);
			Data4 = Encode.GetEncodedData();
			
			// Packs the ten training flags into decimal digits, with flag 0 first. For example,
			// flags 0 and 9 set give 1000000001, which still fits in an int.
			int tData = 0;
			for(int i=0;i<10;i++)
			{
				tData = tData*10;
				tData = tData + (userdata.fTrained[i]?1:0);
			}
			

			Encode = new csEncodedData(tData.ToString(),string.Empty);
			Data5 = Encode.GetEncodedData();

			Encode = new csEncodedData(userdata.Reserve3.ToString(),string.Empty);
			Data6 = Encode.GetEncodedData();
			Encode = new csEncodedData(userdata.Reserve4.ToString(),string.Empty);
			Data7 = Encode.GetEncodedData();
			Encode = new csEncodedData(userdata.Reserve5.ToString(),string.Empty);
			Data8 = Encode.GetEncodedData();
		}
		
		public GameItems(SerializationInfo info, StreamingContext ctxt)
		{
			//Get the values from info and assign them to the appropriate properties
			Data1 = (string)info.GetValue("Data1",typeof(string));
			Data2 = (string)info.GetValue("Data2",typeof(string));
			Data3 = (string)info.GetValue("Data3",typeof(string));
			Data4 = (string)info.GetValue("Data4",typeof(string));
			Data5 = (string)info.GetValue("Data5",typeof(string));
			Data6 = (string)info.GetValue("Data6",typeof(string));
			Data7 = (string)info.GetValue("Data7",typeof(string));
			Data8 = (string)info.GetValue("Data8",typeof(string));
		}
		
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Data1",Data1);
			info.AddValue("Data2",Data2);	
			info.AddValue("Data3",Data3);
			info.AddValue("Data4",Data4);	
			info.AddValue("Data5",Data5);	
			info.AddValue("Data6",Data6);	
			info.AddValue("Data7",Data7);	
			info.AddValue("Data8",Data8);	

		}

		/// <summary>
		/// Rebuilds a record in the same field order as the encoding constructor. Each field is
		/// decoded independently, so one bad string zeroes only that field.
		/// </summary>
		public csUserData GetUserData()
		{
			csUserData	userdata = new csUserData();
			csEncodedData Encode = new csEncodedData(string.Empty, Data1);
			string tstrData = Encode.GetOriginData();
			int tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			userdata.Coin = tintData;
			Encode = new csEncodedData(string.Empty, Data2);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			userdata.Exp = tintData;
			Encode = new csEncodedData(string.Empty, Data3);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			// Reverses the joining in Data3. For example, 10 gives NoAds 1 and Checked 0.
			userdata.NoAds = tintData/10;
			userdata.Checked = tintData%10;
			Encode = new csEncodedData(string.Empty, Data4);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			userdata.Reserve1 = tintData;
			Encode = new csEncodedData(string.Empty, Data5);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			// Reads the lowest digit into flag 9 and moves toward flag 0, which reverses the
			// packing order. Any nonzero digit counts as set.
			for(int i=0;i<10;i++)
			{
				userdata.fTrained[9-i] = tintData%10 > 0;
				tintData = tintData/10;
			}

			Encode = new csEncodedData(string.Empty, Data6);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			userdata.Reserve3 = tintData;
			Encode = new csEncodedData(string.Empty, Data7);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			userdata.Reserve4 = tintData;
			Encode = new csEncodedData(string.Empty, Data8);
			tstrData = Encode.GetOriginData();
			tintData = 0;
			if(int.TryParse(tstrData,out tintData) == false)
			{
				tintData = 0;
			}
			userdata.Reserve5 = tintData;
			return userdata;
		}

	}
	
}
