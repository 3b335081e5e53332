/*
 * Builds and parses a tree of ASN.1-style tag-length-value elements. Parsing reads the tag, then a
 * short-form or long-form length, and copies the content. When the tag has the constructed bit
 * (0x20) set, ParseChildren and ReadElement walk that content recursively into child elements.
 * Encoding works bottom-up: children are encoded and concatenated into the content, or else the
 * stored value is used as the content. A length header is then placed in front.
 */
using System;
using System.Collections;

internal class AsnElement
{
	private byte tag;

	private ArrayList children = new ArrayList();

	private byte[] value;

	public AsnElement(byte tag)
		: this(tag, null)
	{
	}

	public AsnElement(byte tag, byte[] value)
	{
		this.tag = tag;
		this.value = value;
	}

	public AsnElement(byte[] data)
	{
		// Expects the tag at data[0] and the first length byte at data[1]; anything after this
		// element's content is ignored.
		tag = data[0];
		int lengthBytes = 0;
		int length = data[1];
		// Above 128 is long form: the low bits count the big-endian length bytes that follow. For
		// example, 0x82 0x01 0x00 gives two length bytes and a length of 256.
		if (length > 128)
		{
			lengthBytes = length - 128;
			length = 0;
			for (int i = 0; i < lengthBytes; i++)
			{
				length *= 256;
				length += data[i + 2];
			}
		}
		else if (length == 128)
		{
			throw new NotSupportedException("Undefined length encoding.");
		}
		value = new byte[length];
		// Content starts after the tag byte, the first length byte and any extra length bytes.
		Buffer.BlockCopy(data, 2 + lengthBytes, value, 0, length);
		if ((tag & 0x20) == 32)
		{
			int position = 0;
			// The root keeps its raw content in value as well as its parsed children.
			ParseChildren(value, ref position, value.Length);
		}
	}

	public int ChildCount => children.Count;

	public AsnElement AddChild(AsnElement child)
	{
		children.Add(child);
		return child;
	}

	public byte[] Encode()
	{
		byte[] content = null;
		byte[] result;
		int lengthByte;
		// Children take priority over value. Every call re-encodes them, even after value has been
		// filled in below.
		if (ChildCount > 0)
		{
			int total = 0;
			System.Collections.Generic.List<byte[]> parts = new System.Collections.Generic.List<byte[]>();
			foreach (AsnElement item in children)
			{
				byte[] encoded = item.Encode();
				parts.Add(encoded);
				total += encoded.Length;
			}
			content = new byte[total];
			int offset = 0;
			for (int i = 0; i < children.Count; i++)
			{
				byte[] part = parts[i];
				Buffer.BlockCopy(part, 0, content, offset, part.Length);
				offset += part.Length;
			}
		}
		else if (value != null)
		{
			content = value;
		}
		lengthByte = 0;
		if (content != null)
		{
			int length = content.Length;
			// Lengths up to 127 fit in the length byte itself. Larger lengths use 0x81 to 0x84
			// followed by 1 to 4 big-endian bytes. For example, 300 bytes of content gives 0x82
			// 0x01 0x2C, a four-byte header.
			if (length > 127)
			{
				if (length <= 255)
				{
					result = new byte[3 + length];
					Buffer.BlockCopy(content, 0, result, 3, length);
					lengthByte = 129;
					result[2] = (byte)length;
				}
				else if (length <= 65535)
				{
					result = new byte[4 + length];
					Buffer.BlockCopy(content, 0, result, 4, length);
					lengthByte = 130;
					result[2] = (byte)((uint)length >> 8);
					result[3] = (byte)(uint)length;
				}
				else if (length <= 16777215)
				{
					result = new byte[5 + length];
					Buffer.BlockCopy(content, 0, result, 5, length);
					lengthByte = 131;
					result[2] = (byte)((uint)length >> 16);
					result[3] = (byte)((uint)length >> 8);
					result[4] = (byte)(uint)length;
				}
				else
				{
					result = new byte[6 + length];
					Buffer.BlockCopy(content, 0, result, 6, length);
					lengthByte = 132;
					result[2] = (byte)((uint)length >> 24);
					result[3] = (byte)((uint)length >> 16);
					result[4] = (byte)((uint)length >> 8);
					result[5] = (byte)(uint)length;
				}
			}
			else
			{
				result = new byte[2 + length];
				Buffer.BlockCopy(content, 0, result, 2, length);
				lengthByte = length;
			}
			if (value == null)
			{
				// Caches the concatenated child encoding only when no value was given.
				value = content;
			}
		}
		else
		{
			// With no children and no value, the output is just the tag and a zero length byte.
			result = new byte[2];
		}
		result[0] = tag;
		result[1] = (byte)lengthByte;
		return result;
	}

	private void ParseChildren(byte[] data, ref int position, int end)
	{
		// At least two bytes, a tag and a length, must remain for another element to be read.
		while (position < end - 1)
		{
			ReadElement(data, ref position, out var childTag, out var childLength, out var childValue);
			// A zero tag adds no child and leaves position just after that element's header.
			if (childTag != 0)
			{
				AsnElement child = AddChild(new AsnElement(childTag, childValue));
				if ((childTag & 0x20) == 32)
				{
					// Uses a copy of position so the nested walk does not move this level. The
					// outer position then skips the whole child by childLength.
					int childPosition = position;
					child.ParseChildren(data, ref childPosition, childPosition + childLength);
				}
				position += childLength;
			}
		}
	}

	private void ReadElement(byte[] data, ref int position, out byte elementTag, out int length, out byte[] elementValue)
	{
		// Advances position past the header only; the caller must add length to skip the content.
		// A lone 0x80 length byte gives a length of zero here, whereas the byte[] constructor
		// throws on it.
		elementTag = data[position++];
		length = data[position++];
		if ((length & 0x80) == 128)
		{
			int lengthBytes = length & 0x7F;
			length = 0;
			for (int i = 0; i < lengthBytes; i++)
			{
				length = length * 256 + data[position++];
			}
		}
		elementValue = new byte[length];
		Buffer.BlockCopy(data, position, elementValue, 0, length);
	}
}
