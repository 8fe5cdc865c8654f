/*
 * Keeps the player's profile on disk as XML. csUserData holds the profile fields and their
 * starting values. csSaveLoad fixes a platform-specific file path when it is constructed.
 * CreateXML wraps the data in a SaveStructure.GameItems, serializes it to UTF-8 XML and replaces
 * the file. LoadXML reads the file back through the same type and returns a fresh default profile
 * when no file exists.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

public class csUserData
{
	public int Exp;
	public int Coin;
	public int NoAds;
	public int Checked;
	public int Reserve1;
	public int Reserve2;
	public int Reserve3;
	public int Reserve4;
	public int Reserve5;
	/// <summary>
	/// One training flag per slot, ten in all, all cleared by the constructor.
	/// </summary>
	public bool[] fTrained = new bool[10];
	
	public csUserData() {
		Exp = 0;
		// A new profile starts with 10 coins and no experience.
		Coin = 10;
		NoAds = 0;
		Checked = 0;
		Reserve1 = 0;
		Reserve2 = 0;
		Reserve3 = 0;
		Reserve4 = 0;
		Reserve5 = 0;
		for(int i=0;i<10;i++) {
			fTrained[i] = false;
		}
	}
};

public class csSaveLoad
{
	private bool _shouldsave;
	private bool _shouldload;
	private bool _switchsave;
	private bool _switchload;
	
	private string _filepath;
	private bool isSaving;
	private bool isLoading;
	private string _data = string.Empty;
	
	public csSaveLoad() {
		_filepath = pathForDocumentsFile("LogoData.unity3d");
    }
	
	string UTF8ByteArrayToString(byte[] characters) {
        UTF8Encoding encoding = new UTF8Encoding();
        string constructedString = encoding.GetString(characters);
        return (constructedString);
    }
	byte[] StringToUTF8ByteArray(string pXmlString) {
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }
	string SerializeObject(object pObject) {
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        // The serializer is built for SaveStructure.GameItems only, so pObject must be of that
        // type.
        XmlSerializer xs = new XmlSerializer(typeof(SaveStructure.GameItems));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        // The writer's base stream is the same MemoryStream, read back after serialization to turn
        // the bytes into a string.
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }
	object DeserializedObject(string pXmlizedString) {
        XmlSerializer xs = new XmlSerializer(typeof(SaveStructure.GameItems));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        return xs.Deserialize(memoryStream);
    }
	
	public void CreateXML (csUserData savedata) {
		StreamWriter writer;
		FileInfo t = new FileInfo(_filepath);
		// An existing file is deleted before CreateText, so a shorter save never leaves old
		// content behind.
		if(!t.Exists) {
			writer = t.CreateText();
		}
		else {
			t.Delete();
			writer = t.CreateText();
		}
		SaveStructure.GameItems items = new SaveStructure.GameItems(savedata);
		
        string XmlizedString = SerializeObject(items);
        writer.Write(XmlizedString);
        
		writer.Close();
    }
	public csUserData LoadXML() {
		csUserData getdata = new csUserData();
		
		if(File.Exists(_filepath)) {
			StreamReader r = File.OpenText(_filepath);
			string _info = r.ReadToEnd();
			r.Close();
		
			// Nothing here catches deserialization errors, so unreadable XML throws out of LoadXML
			// instead of falling back to defaults.
			SaveStructure.GameItems items = (SaveStructure.GameItems)DeserializedObject(_info);
			
			getdata = items.GetUserData();
			
		}
		return getdata;
	}
	/// <summary>
	/// Each branch takes a Unity path, cuts it back to the part before its last '/', then appends
	/// the file name. On iPhone, five characters are first dropped from dataPath, and a Documents
	/// folder is inserted before the name.
	/// </summary>
	public string pathForDocumentsFile(string filename) {
     
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
 
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
			string path = Application.persistentDataPath;
			path = path.Substring(0, path.LastIndexOf( '/' ) );
            return Path.Combine(path, filename);
        }
        else
        {
			string path = Application.dataPath;
			path = path.Substring(0, path.LastIndexOf( '/' ) );
            return Path.Combine(path, filename);
        }
    }
}
