using System;
namespace Destiny
{
	class clsPacketBuffer
	{
		private clsConnection Connection;
		
		/// <summary>
		/// Pending payload, with one byte value held in each char. The Insert methods append to it,
		/// and each Send method clears it.
		/// </summary>
		private string Buffer = "";
		
		public clsPacketBuffer(clsConnection connection)
		{
			Connection = connection;
		}
		
		//WORD
		private string MakeWORD(long Value)
		{
			byte highByte;
			byte lowByte;
			
			// Little-endian: the low byte goes first, so 0x1234 becomes chars 0x34 then 0x12, and
			// bits above 16 are dropped.
			highByte = (byte) ((Value & 0xFF00) >> 8);
			lowByte = (byte) (Value & 0xFF);
			
			return Convert.ToChar(lowByte).ToString() + Convert.ToChar(highByte).ToString();
		}
		
		//DWORD
		private string MakeDWORD(long Value)
		{
			byte byte3;
			byte byte2;
			byte byte1;
			byte byte0;

            // Same little-endian order over four bytes, so 0x01020304 is emitted as 04 03 02 01.
            byte3 = (byte) ((Value & 4278190080U) >> 24);
			byte2 = (byte) ((Value & 0xFF0000) >> 16);
			byte1 = (byte) ((Value & 0xFF00) >> 8);
			byte0 = (byte) (Value & 0xFF);

			return Convert.ToChar(byte0) + Convert.ToChar(byte1).ToString() + Convert.ToChar(byte2).ToString() + Convert.ToChar(byte3).ToString();
		}
	
		public void InsertDWORD(long Data)
		{
			Buffer += MakeDWORD(Data);
		}
		
		public void InsertWORD(int Data)
		{
			Buffer += MakeWORD(Data);
		}
		
		public void InsertData(string Data)
		{
			Buffer += Data;
		}
		
		public void InsertByte(byte Data)
		{
			Buffer += Convert.ToString(Convert.ToChar(Data));
		}
		
		public void InsertByteArray(byte[] Data)
		{
			for (int i = Data.GetLowerBound(0); i <= Data.GetUpperBound(0); i++)
			{
				Buffer += Convert.ToString(Convert.ToChar(Data[i]));
			}
		}
		
		public void InsertNTString(string Data)
		{
			// Appends a zero char after the text as its terminator.
			Buffer = Buffer + Data + Convert.ToString(Convert.ToChar(0));
		}
		
		public void InsertNonNTString(string Data)
		{
			Buffer += Data;
		}
		
		//Send A Packet
		public void SendPacketBNET(int PacketID)
		{
			string Packet = "";
			
			Packet += Convert.ToString(Convert.ToChar(255));
			Packet += Convert.ToString(Convert.ToChar(PacketID));
			// The length counts the whole packet: 4 header bytes (0xFF, ID and two length bytes)
			// plus the payload, so a 10-byte payload gives 14.
			Packet += MakeWORD((Buffer.Length + 4));
			Packet += Buffer;
			byte[] OutBuffer = StringToByteArray(Packet);
			try {
                Connection.sckBNET.Send(OutBuffer);
			} catch (Exception) {}
			
			// Reset after the send attempt, even when a send exception was swallowed, so the next
			// packet starts empty.
			Buffer = "";
		}
		
		public void SendPacketBNLS(int PacketID)
		{
			string Packet = "";
			
			// The header here is three bytes, length first and then ID, so a 10-byte payload gives
			// 13.
			Packet += MakeWORD((Buffer.Length + 3));
			Packet += Convert.ToString(Convert.ToChar(PacketID));
			Packet += Buffer;
			byte[] OutBuffer = StringToByteArray(Packet);
			try {
                Connection.sckBNLS.Send(OutBuffer);
			} catch (Exception) {}
			
			Buffer = "";
		}
		
		/// <summary>
		/// Same framing as SendPacketBNET, but written to the sckSOV socket.
		/// </summary>
		public void SendPacketSOV(int PacketID)
		{
			string Packet = "";
			
			Packet += Convert.ToString(Convert.ToChar(255));
			Packet += Convert.ToString(Convert.ToChar(PacketID));
			Packet += MakeWORD((Buffer.Length + 4));
			Packet += Buffer;
			byte[] OutBuffer = StringToByteArray(Packet);
			try {
                Connection.sckSOV.Send(OutBuffer);
			} catch (Exception) {}
			
			Buffer = "";
		}
		
		/// <summary>
		/// Sends the buffer as it stands, with no header added.
		/// </summary>
		public void SendPacketBNETRaw()
		{
			byte[] OutBuffer = StringToByteArray(Buffer);
			try {
                Connection.sckBNET.Send(OutBuffer);
			} catch (Exception) {}
			
			Buffer = "";
		}
		private byte[] StringToByteArray(string Data)
		{
			int I;
			byte[] Result = new byte[Data.Length];
			
			for (I = 0; I < Data.Length; I++) {
				// Each char maps to one byte of the same value.
				Result[I] = Convert.ToByte(Convert.ToChar(Data.Substring(I, 1)));
			}
			
			return Result;
		}
	}
}
