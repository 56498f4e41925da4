using System;
using System.Collections.Generic;

public sealed partial class BinaryCodec
{
	/// <summary>Checks a byte array for the 'bplist00' header of a binary property list.</summary>
	public static bool IsBinaryPlistFile(byte[] plistData)
	{
		return StringHelper.IndexOfBytes(plistData, PlistBinaryFileTag, 0) == 0;
	}

	/// <summary>Reads a whole binary property list: its trailer, offset table and top object.</summary>
	public static TaggedValue ReadBinary(byte[] plistData)
	{
		if (!IsBinaryPlistFile(plistData)) {
			throw new DataFormatException("Invalid Plist File Format");
		}
		if (plistData.Length < PlistBinaryFileTag.Length + 32) {
			throw new CorruptDataException("Binary plist is too short for its trailer");
		}
		int trailer = plistData.Length - 32;
		int offsetSize = plistData[trailer + 6];
		int referenceSize = plistData[trailer + 7];
		long objectCount = ReadNumber(plistData, trailer + 8, 8);
		long topObject = ReadNumber(plistData, trailer + 16, 8);
		long offsetTable = ReadNumber(plistData, trailer + 24, 8);
		if (offsetSize < 1 || offsetSize > 8 || referenceSize < 1 || referenceSize > 8
		    || objectCount < 1 || objectCount > trailer || topObject < 0 || topObject >= objectCount
		    || offsetTable < PlistBinaryFileTag.Length || offsetTable + objectCount * offsetSize > trailer) {
			throw new CorruptDataException("Binary plist trailer points outside the file");
		}
		long[] offsets = new long[objectCount];
		for (int i = 0; i < objectCount; i++) {
			offsets[i] = ReadNumber(plistData, (int)offsetTable + i * offsetSize, offsetSize);
			if (offsets[i] < PlistBinaryFileTag.Length || offsets[i] >= offsetTable) {
				throw new CorruptDataException("Binary plist object offset points outside the file");
			}
		}
		return ReadObject(plistData, offsets, referenceSize, topObject, 0);
	}

	private static TaggedValue ReadObject(byte[] data, long[] offsets, int referenceSize, long reference, int depth)
	{
		if (reference < 0 || reference >= offsets.Length || depth > 512) {
			throw new CorruptDataException("Binary plist object reference points outside the file");
		}
		int offset = (int)offsets[reference];
		int marker = data[offset];
		int kind = marker >> 4;
		int info = marker & 0x0F;
		switch (kind) {
		case 0x0:
			if (marker == 0x00) {
				return new TaggedValue(TaggedValue.NullTag, null);
			}
			if (marker == 0x08 || marker == 0x09) {
				return new TaggedValue(TaggedValue.BooleanTag, marker == 0x09);
			}
			break;
		case 0x1:
			long number = ReadNumber(data, offset + 1, 1 << info);
			return new TaggedValue(TaggedValue.IntegerTag, (number >= Int32.MinValue && number <= Int32.MaxValue) ? (object)(int)number : number);
		case 0x2:
			return new TaggedValue(TaggedValue.RealTag, ReadReal(data, offset + 1, 1 << info));
		case 0x3:
			return new TaggedValue(TaggedValue.DateTag, PlistDateTimeEpoch.AddSeconds(ReadReal(data, offset + 1, 8)));
		}
		int start = offset + 1;
		long count = info;
		if (info == 0x0F) {
			int sizeMarker = ReadBytes(data, start, 1)[0];
			if (sizeMarker >> 4 != 0x1) {
				throw new CorruptDataException("Binary plist object has a bad length");
			}
			count = ReadNumber(data, start + 1, 1 << (sizeMarker & 0x0F));
			start += 1 + (1 << (sizeMarker & 0x0F));
		}
		if (count < 0 || count > data.Length) {
			throw new CorruptDataException("Binary plist object length points outside the file");
		}
		switch (kind) {
		case 0x4:
			return new TaggedValue(TaggedValue.DataTag, ReadBytes(data, start, (int)count));
		case 0x5:
			return new TaggedValue(TaggedValue.StringTag, System.Text.Encoding.ASCII.GetString(ReadBytes(data, start, (int)count)));
		case 0x6:
			return new TaggedValue(TaggedValue.StringTag, System.Text.Encoding.BigEndianUnicode.GetString(ReadBytes(data, start, (int)count * 2)));
		case 0xA:
			object[] items = new object[count];
			for (int i = 0; i < count; i++) {
				items[i] = ReadObject(data, offsets, referenceSize, ReadNumber(data, start + i * referenceSize, referenceSize), depth + 1);
			}
			return new TaggedValue(TaggedValue.ArrayTag, items);
		case 0xD:
			Dictionary<string,TaggedValue> dictionary = new Dictionary<string,TaggedValue>();
			for (int i = 0; i < count; i++) {
				TaggedValue key = ReadObject(data, offsets, referenceSize, ReadNumber(data, start + i * referenceSize, referenceSize), depth + 1);
				if (key.typeTag != TaggedValue.StringTag) {
					throw new DataFormatException("Binary plist dictionary key is not a string");
				}
				dictionary[(string)key.Value] = ReadObject(data, offsets, referenceSize, ReadNumber(data, start + (int)(count + i) * referenceSize, referenceSize), depth + 1);
			}
			return new TaggedValue(TaggedValue.DictionaryTag, dictionary);
		}
		throw new DataFormatException("Unsupported binary plist object type 0x" + marker.ToString("X2"));
	}

	private static byte[] ReadBytes(byte[] data, int offset, int length)
	{
		if (offset < 0 || length < 0 || offset > data.Length - length) {
			throw new CorruptDataException("Binary plist value points outside the file");
		}
		byte[] bytes = new byte[length];
		Array.Copy(data, offset, bytes, 0, length);
		return bytes;
	}

	/// <summary>Reads a big-endian integer; 8 bytes are signed, fewer unsigned.</summary>
	private static long ReadNumber(byte[] data, int offset, int length)
	{
		if (length > 8) {
			throw new DataFormatException("Binary plist integer is wider than 64 bits");
		}
		long value = 0;
		foreach (byte b in ReadBytes(data, offset, length)) {
			value = (value << 8) | b;
		}
		return value;
	}

	private static double ReadReal(byte[] data, int offset, int length)
	{
		byte[] bytes = ReadBytes(data, offset, length);
		if (BitConverter.IsLittleEndian) {
			Array.Reverse(bytes);
		}
		if (length == 4) {
			return BitConverter.ToSingle(bytes, 0);
		}
		if (length == 8) {
			return BitConverter.ToDouble(bytes, 0);
		}
		throw new DataFormatException("Binary plist real is neither 4 nor 8 bytes");
	}
}
