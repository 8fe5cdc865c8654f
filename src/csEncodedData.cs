/*
 * Converts a short string of letters, digits, '-' and '.' into a string of numbers and back, using
 * a key string built from the device's reported graphics and system memory sizes. The constructor
 * normalizes its input, then either encodes origin or, when origin is empty, decodes encoded. Each
 * character's table code is added to the code of the key character at the same position, cycling
 * through the key, and the sum is written in decimal. Decoding reads three-digit groups and
 * subtracts the same key code. Because the key is recomputed from the hardware, a correct round
 * trip depends on the same memory figures being reported.
 */
using System;
using UnityEngine;

public class csEncodedData 
{
	private int baseCount;
	private bool fHackedInfo;
	private string basestr = string.Empty;
	private string encodedbasestr = string.Empty;
	private string originstr = string.Empty;
	private string encodedstr = string.Empty;
	
	public csEncodedData(string origin, string encoded) {
		//베이스 문자열 찾기 => 시스템정보로 추출
		basestr = GetNormalStr( SystemInfo.graphicsMemorySize.ToString() + SystemInfo.systemMemorySize.ToString() + SystemInfo.systemMemorySize.ToString());
		baseCount = basestr.Length;
		fHackedInfo = false;
		
		// Origin wins when both arguments are non-empty; when both are empty, both strings stay
		// empty.
		if(origin.Length > 0) {
			originstr = GetNormalStr(origin);
			SetEncodedStr();
		}
		else if(encoded.Length > 0) {
			encodedstr = GetNormalStr(encoded);
			SetOriginStr();
		}
		else {
			originstr = string.Empty;
			encodedstr = string.Empty;
		}
		
    }
	/// <summary>
	/// Normalization keeps the length: every character becomes exactly one character in the output,
	/// so key positions line up one-to-one.
	/// </summary>
	private string GetNormalStr(string str) {
		string outstr = string.Empty;
		for(int i=0;i<str.Length;i++) {
			outstr += GetNormalChar(str.Substring(i,1));
		}
		return outstr;
	}
	/// <summary>
	/// Input is lowercased first, so 'Q' and 'q' are treated alike. Anything outside a–z, 0–9, '-'
	/// and '.' becomes uppercase "A", which the case-sensitive encoding table then maps to its
	/// default code 0.
	/// </summary>
	private string GetNormalChar(string ochar) {
		string outstr = string.Empty;
		string tochar = ochar.ToLower();
		switch(tochar) {
		case "a" :
		case "b" :	
		case "c" :
		case "d" :
		case "e" :
		case "f" :
		case "g" :
		case "h" :
		case "i" :
		case "j" :
		case "k" :
		case "l" :
		case "m" :
		case "n" :
		case "o" :
		case "p" :
		case "q" :
		case "r" :
		case "s" :
		case "t" :
		case "u" :
		case "v" :
		case "w" :
		case "x" :
		case "y" :
		case "z" :
		case "0" :
		case "1" :
		case "2" :
		case "3" :
		case "4" :
		case "5" :
		case "6" :
		case "7" :
		case "8" :
		case "9" :
		case "-" :
		case "." :
			outstr = tochar;
			break;
		default:
			outstr = "A";
			break;
		}
		return outstr;
	}
	
	/// <summary>
	/// basePos starts at -1 and is incremented before use, so the first group pairs with key
	/// position 0, the second with 1, and so on, wrapping at baseCount. encodedstr must hold digit
	/// groups of exactly three characters; int.Parse throws on anything else. A difference that
	/// matches no table entry decodes to "A".
	/// </summary>
	private void SetOriginStr() {
		string outstr = string.Empty;
		int basePos = -1;
		for(int i=0;i<encodedstr.Length;i+=3) {
			basePos++;
			basePos %= baseCount;
			int encodedChar = int.Parse(encodedstr.Substring(i,3));
			encodedChar -= encodingCharToInt(basestr.Substring(basePos,1));
			outstr += decodingIntToChar(encodedChar);
		}
		
		originstr = outstr;
	}
	/// <summary>
	/// Sums are appended without padding or separators, and the decoder splits the result every
	/// three digits.
	/// </summary>
	private void SetEncodedStr() {
		string outstr = string.Empty;
		for(int i=0;i<originstr.Length;i++) {
			int basePos = i % baseCount;
			outstr += (encodingCharToInt(originstr.Substring(i,1)) + encodingCharToInt(basestr.Substring(basePos,1))).ToString().ToLower();
		}
		encodedstr = outstr;
	}
	
	public string GetEncodedData() {
		return encodedstr;
	}
	public string GetOriginData() {
		return originstr;
	}
	
	/// <summary>
	/// Rebuilds the key, then concatenates the table codes of the first key-length characters of
	/// encodedstr and compares the result with the argument. A match returns false, a mismatch
	/// true. encodedstr must be at least as long as the key, or Substring throws. The argument
	/// hides the field of the same name.
	/// </summary>
	public bool IsHacked(string encodedbasestr) {
		basestr = GetNormalStr( SystemInfo.graphicsMemorySize.ToString() + SystemInfo.systemMemorySize.ToString() + SystemInfo.systemMemorySize.ToString());
		//매개변수 값 비교=>같으면 정상, 다르면 해킹
		string outstr = string.Empty; 
		for(int i=0;i<basestr.Length;i++) {
			outstr += encodingCharToInt( encodedstr.Substring(i,1) );
		}
				
		if(outstr == encodedbasestr) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Computes the same concatenation IsHacked compares against. Storing this value and later
	/// passing it to IsHacked returns false as long as encodedstr and the reported memory sizes
	/// have not changed.
	/// </summary>
	public string GetEncodedBaseStr() {
		basestr = GetNormalStr( SystemInfo.graphicsMemorySize.ToString() + SystemInfo.systemMemorySize.ToString() + SystemInfo.systemMemorySize.ToString());
		string outstr = string.Empty; 
		for(int i=0;i<basestr.Length;i++) {
			outstr += encodingCharToInt( encodedstr.Substring(i,1) );
		}
		return outstr;
	}
	
	/// <summary>
	/// Fixed, case-sensitive lookup. Only the 38 listed lowercase characters have codes; anything
	/// else, including the "A" placeholder, yields 0.
	/// </summary>
	private int encodingCharToInt(string ochar) {
		int tocharInt = 0;
		switch(ochar) {
		case "a" :
			tocharInt = 320;
			break;
		case "b" :
			tocharInt = 164;
			break;
		case "c" :
			tocharInt = 360;
			break;
		case "d" :
			tocharInt = 321;
			break;
		case "e" :
			tocharInt = 118;
			break;
		case "f" :
			tocharInt = 132;
			break;
		case "g" :
			tocharInt = 376;
			break;
		case "h" :
			tocharInt = 134;
			break;
		case "i" :
			tocharInt = 1;
			break;
		case "j" :
			tocharInt = 289;
			break;
		case "k" :
			tocharInt = 432;
			break;
		case "l" :
			tocharInt = 444;
			break;
		case "m" :
			tocharInt = 165;
			break;
		case "n" :
			tocharInt = 192;
			break;
		case "o" :
			tocharInt = 98;
			break;
		case "p" :
			tocharInt = 125;
			break;
		case "q" :
			tocharInt = 479;
			break;
		case "r" :
			tocharInt = 200;
			break;
		case "s" :
			tocharInt = 315;
			break;
		case "t" :
			tocharInt = 129;
			break;
		case "u" :
			tocharInt = 199;
			break;
		case "v" :
			tocharInt = 195;
			break;
		case "w" :
			tocharInt = 170;
			break;
		case "x" :
			tocharInt = 425;
			break;
		case "y" :
			tocharInt = 227;
			break;
		case "z" :
			tocharInt = 149;
			break;
		case "0" :
			tocharInt = 209;
			break;
		case "1" :
			tocharInt = 333;
			break;
		case "2" :
			tocharInt = 367;
			break;
		case "3" :
			tocharInt = 180;
			break;
		case "4" :
			tocharInt = 203;
			break;
		case "5" :
			tocharInt = 319;
			break;
		case "6" :
			tocharInt = 101;
			break;
		case "7" :
			tocharInt = 488;
			break;
		case "8" :
			tocharInt = 355;
			break;
		case "9" :
			tocharInt = 157;
			break;
		case "-" :
			tocharInt = 410;
			break;
		case "." :
			tocharInt = 330;
			break;
		default:
			tocharInt = 0;
			break;
		}
		return tocharInt;
	}
	/// <summary>
	/// Reverse of encodingCharToInt; any value missing from the table yields "A".
	/// </summary>
	private string decodingIntToChar (int intchar) {
		string outchar = string.Empty;
		switch(intchar) {
		case 320 :
			outchar += "a";
			break;
		case 164 :
			outchar += "b";
			break;
		case 360 :
			outchar += "c";
			break;
		case 321 :
			outchar += "d";
			break;
		case 118 :
			outchar += "e";
			break;
		case 132 :
			outchar += "f";
			break;
		case 376 :
			outchar += "g";
			break;
		case 134 :
			outchar += "h";
			break;
		case 1 :
			outchar += "i";
			break;
		case 289 :
			outchar += "j";
			break;
		case 432 :
			outchar += "k";
			break;
		case 444 :
			outchar += "l";
			break;
		case 165 :
			outchar += "m";
			break;
		case 192 :
			outchar += "n";
			break;
		case 98 :
			outchar += "o";
			break;
		case 125 :
			outchar += "p";
			break;
		case 479 :
			outchar += "q";
			break;
		case 200 :
			outchar += "r";
			break;
		case 315 :
			outchar += "s";
			break;
		case 129 :
			outchar += "t";
			break;
		case 199 :
			outchar += "u";
			break;
		case 195 :
			outchar += "v";
			break;
		case 170 :
			outchar += "w";
			break;
		case 425 :
			outchar += "x";
			break;
		case 227 :
			outchar += "y";
			break;
		case 149 :
			outchar += "z";
			break;
		case 209 :
			outchar += "0";
			break;
		case 333 :
			outchar += "1";
			break;
		case 367 :
			outchar += "2";
			break;
		case 180 :
			outchar += "3";
			break;
		case 203 :
			outchar += "4";
			break;
		case 319 :
			outchar += "5";
			break;
		case 101 :
			outchar += "6";
			break;
		case 488 :
			outchar += "7";
			break;
		case 355 :
			outchar += "8";
			break;
		case 157 :
			outchar += "9";
			break;
		case 410 :
			outchar += "-";
			break;
		case 330 :
			outchar += ".";
			break;
		default:
			outchar += "A";
			break;
		}
		return outchar;
	}
}
