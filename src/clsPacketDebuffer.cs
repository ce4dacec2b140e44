using System;

namespace Destiny
{
	/// <summary>
	/// Packet Debuffering class, to handle incoming packets from Battle.net, BNLS & SOCKSv5 Server
	/// </summary>
	class clsPacketDebuffer
	{
		/// <summary>
		/// Call one of the three Set methods before any Get call. Each call replaces both buffers.
		/// </summary>
		public void SetPacketBNET(string Packet)
		{
			//Remove the Packet Header info (ID, Packet ID & Total length)
			buffer = Packet.Substring(4);
            // packetBody keeps the whole stripped body for the positional reads, while buffer is
            // consumed by the sequential Get calls.
            packetBody = Packet.Substring(4);
		}

		public void SetPacketBNLS(string Packet)
		{
			//Set door BNLS Packet, Remove the Packet Header info (Length & Packet ID)
			buffer = Packet.Substring(3);
            packetBody = Packet.Substring(3);
		}

		public void SetPacketSOV(string Packet)
		{
			//Set door SOCKSv5 Packet, Remove the Packet Header info (Length & Packet ID)
			try 
			{
				// A message shorter than four characters makes Substring throw. Both buffers then
				// keep the previous message's contents.
				buffer = Packet.Substring(4);
				packetBody = Packet.Substring(4);
			}
			catch (Exception) 
			{/*Server Packet has no Header*/}
		}

		/// <summary>
		/// Get Next BYTE value
		/// </summary>
		/// <returns>Byte Value</returns>
		public byte GetByte()
		{
			// Reads past the end return 0 or "" instead of throwing, so a short message cannot be
			// told apart from a real zero.
			if (buffer.Length < 1) return 0; // Does the Buffer contain that much data?
			else
			{
				// Each character holds one byte, so its code is the byte value.
				byte value = (byte)buffer[0];
				buffer = buffer.Substring(1);
				return value;
			}
		}

		/// <summary>
		/// Get Next WORD value
		/// </summary>
		/// <returns>Int Value</returns>
		public int GetWORD()
		{
			if (buffer.Length < 2) return 0; // Does the Buffer contain that much data?
			else
			{
				int value = IntFromWORD(buffer.Substring(0,2)); 
				buffer = buffer.Substring(2);
				return value;
			}
		}

		/// <summary>
		/// Get Next DWORD value
		/// </summary>
		/// <returns>Long Value</returns>
		public long GetDWORD()
		{
			if (buffer.Length < 4) return 0; // Does the Buffer contain that much data?
			else
			{
				long value = LongFromDWORD(buffer.Substring(0,4));
				buffer = buffer.Substring(4);
				return value;
			}
		}

		/// <summary>
		/// Get Next NULL Terminated String '\0'
		/// </summary>
		/// <returns>String Value</returns>
		public string GetString()
		{
			if (buffer.Length == 0) return ""; // Does the Buffer contain that much data?
			else
			{
				string value="";
				try 
				{value = buffer.Substring(0, buffer.Substring(0).IndexOf(Convert.ToChar(0).ToString()));}
				catch (Exception) 
				{value = "";}
				// Skips one character beyond the text to drop its zero terminator. If no
				// terminator is found, IndexOf gives -1 and the Substring call throws, so value
				// becomes "" and only one character is dropped.
				buffer = buffer.Substring(value.Length + 1);
				return value;
			}
		}

		/// <summary>
		/// Get Next String of Length Length
		/// </summary>
		/// <param name="Length">Length of the String to Get</param>
		/// <returns>String Value</returns>
		public string GetString(int Length)
		{
			if (buffer.Length < Length) return ""; // Does the Buffer contain that much data?
			else
			{
				string value="";
				try 
				{value = buffer.Substring(0, Length);}
				catch (Exception) 
				{value = "";}
				// Fixed-length text has no terminator, so only the text itself is consumed.
				buffer = buffer.Substring(value.Length);
				return value;
			}
		}

		/// <summary>
		/// Get a NULL Terminated String on Position Position, without removing it from the Buffer
		/// </summary>
		/// <param name="Position">Position of the String</param>
		/// <returns>String Value</returns>
		public string GetStringAt(int Position)
		{
			if (packetBody.Length == 0) return ""; // Does the Buffer contain that much data?
			else
			{
				string value="";
				try 
				{value = packetBody.Substring(Position, packetBody.Substring(Position).IndexOf(Convert.ToChar(0).ToString()));}
				catch (Exception) 
				{value = "";}
				return value;
			}
		}

		/// <summary>
		/// Get a NULL Terminated String on Position Position and remove it from the Buffer
		/// </summary>
		/// <param name="Position">Position of the String</param>
		/// <returns>String Value</returns>
		public string GetNTStringAt(int Position)
		{
			if (packetBody.Length == 0) return ""; // Does the Buffer contain that much data?
			else
			{
				string value="";
				try 
				{value = packetBody.Substring(Position, packetBody.Substring(Position).IndexOf(Convert.ToChar(0).ToString()));}
				catch (Exception) 
				{value = "";}
				// Sets the sequential read position to just past the terminator, so later Get
				// calls continue from there. packetBody itself is left unchanged.
				buffer = packetBody.Substring(Position + value.Length + 1);
				return value;
			}
		}

		/// <summary>
		/// Get a non NULL Terminated String on Position Position
		/// </summary>
		/// <param name="Position">Position of the String</param>
		/// <returns>String Value</returns>
		public string GetNonNTStringAt(int Position)
		{
			if (packetBody.Length == 0) return ""; // Does the Buffer contain that much data?
			else
			{
				string value="";
				try 
				{value = packetBody.Substring(Position);}
				catch (Exception) 
				{value = "";}
				return value;
			}
		}

		private int IntFromWORD(string WORD)
		{
			//Reverse a WORD value to an Integer
			if (WORD.Length < 2) return 0; 
			else
			{
				int Byte2 = Convert.ToInt32( Convert.ToChar(WORD.Substring(1,1)) );
				int Byte1 = Convert.ToInt32( Convert.ToChar(WORD.Substring(0,1)) );
                // Little-endian order with the first character as the low byte: characters 0x34,
                // 0x12 give 0x1234 = 4660.
                Byte1 += Byte2  * 256;
				return Byte1;
			}
		}

		private long LongFromDWORD(string DWORD)
		{
			//Reverse a DWORD value to a Long Integer
			if (DWORD.Length < 4) return 0; 
			else
			{
				int Byte4 = Convert.ToInt32( Convert.ToChar(DWORD.Substring(3,1)) );
				int Byte3 = Convert.ToInt32( Convert.ToChar(DWORD.Substring(2,1)) );
				int Byte2 = Convert.ToInt32( Convert.ToChar(DWORD.Substring(1,1)) );
				int Byte1 = Convert.ToInt32( Convert.ToChar(DWORD.Substring(0,1)) );
                // Characters 01 00 00 80 give 1 + 128*16777216, which overflows int to -2147483647
                // before it is widened to long.
                Byte1 += Byte2 * (256) + Byte3 * (256*256) + Byte4 * (256*256*256);
				return Byte1;
			}
		}

		private string buffer = ""; // Holds the Packet Buffer.
        private string packetBody = ""; // Holds the whole Packet body for the positional reads.
    }
}
