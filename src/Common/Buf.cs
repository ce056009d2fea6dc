using System;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace Darklands.Common
{
	/// <summary>
	/// This class encapsulates a ported buf_t from the sdoom source code.  It simply holds an array
	/// of bytes in a semi-structured way so that it may be manipulated like a stream.  It's considerably
	/// simpler and faster than using the .NET Framework's buit-in memory stream manipulation classes.
	/// The downside is that some of the possible manipulations are less versatile.
	/// </summary>
	public class Buf
	{
		/// <summary>
		/// Internal byte array.
		/// </summary>
		protected byte[] buf;
		
		/// <summary>
		/// Internal array size
		/// </summary>
		protected int BufAlloc;
		
		/// <summary>
		/// Actual amount of valid data in the array.
		/// </summary>
		protected int BufLen;
		
		/// <summary>
		/// Internal read position
		/// </summary>
		protected int ReadPos;
  
        /// <summary>
        /// Constructor.  Just sets some default values.
        /// </summary>
        public Buf() 
        {
            buf = null;
            BufAlloc = 0;
            BufLen = 0;
            ReadPos = 0;
        }

        /// <summary>
        /// Copies another buf to this one
        /// </summary>
        /// <param name="NewBuf">Buf to copy</param>
        /// <returns>This buf again</returns>
        public Buf	Copy			(Buf NewBuf)
        {
	        //First, wipe out existing buffer...
	        Reset();

	        //Then, allocate space for the new one and copy into it
        	SetLen(NewBuf.BufLen);
	        // The guard also covers a zero-length source, whose array may be null; SetLen may have
	        // left buf null if this buffer never held an array and NewBuf is empty.
	        if(BufLen>0) {
		        Array.Copy(NewBuf.buf,buf,BufLen);
	        }

	        return this;	//Return ourself 
        }

		/// <summary>
		/// Resets a buufer object.  Frees memory and sets length to zero.
		/// </summary>
		/// <returns>True</returns>
		public bool		Reset			() 
		{
	        //We only really need to do this if we have a buffer...
        	if(buf != null) {
                buf = null;
                BufAlloc	= 0;
                BufLen	= 0;
	        }

	        //Set the readposition to zero as well
        	ReadPos = 0;

	        return true;
		}

		/// <summary>
		/// Adds NewDelta bytes to the buffer length...allows you to grow the array 
		/// by unkonwn (at compile time) amounts... 
		/// </summary>
		/// <param name="NewDelta">Amount to grow the buffer by</param>
		/// <returns></returns>
		public bool		GrowBy			(int NewDelta) {  return GrowTo(BufLen + NewDelta); }
        
		/// <summary>
		/// Get the length of the array
		/// </summary>
		/// <returns>Length of the array</returns>
		public int		GetLen			() { return BufLen; }
		
		/// <summary>
		/// Return the actual buffer.
		/// </summary>
		/// <returns>Internal buffer</returns>
		public byte[]	GetBuf			()	{	return buf;	}

		/// <summary>
		/// Set the buffer length.  If it is less thatn the buffer up to that length is remembered.  If greater, the buffer is trashed.
		/// </summary>
		/// <param name="NewLen">Length to set current cursor to</param>
		/// <returns>True when finished.</returns>
		public bool		SetBufLen		(int NewLen)
        {
	        bool success=true;

	        try {
		        // Zero or negative lengths drop the array and its allocation, so a later length
		        // reallocates.
		        if(NewLen<=0) {		//They are wanting to zero things out
			        BufLen = 0;
			        BufAlloc = 0;
			        if(buf!=null) {
				        buf = null;
			        }
	        	} else if(NewLen<=BufAlloc) {	//New len fits in current buffer
				        BufLen = NewLen;
		        } else {			//Doesn't fit, gotta reallocate
			        if(buf!=null) {
				        buf = null;
			        }
			        // Growing this way allocates a fresh zeroed array of exactly NewLen bytes;
			        // existing contents are lost.
			        BufAlloc	= NewLen;
			        BufLen	= NewLen;
			        buf			= new byte[BufAlloc];
		        }
	        } finally {
	        }

        	return success;
        }
		/// <summary>
		/// Changes the length of the buffer.  If the new length fits in the allocated space only the length changes,
		/// otherwise the array is reallocated (doubling its size until it fits) and the existing data is kept.
		/// </summary>
		/// <param name="NewLen">Length for new buffer</param>
		/// <param name="GrowBy">Ignored; the allocation is doubled until the new length fits.</param>
		/// <returns>True when finished.</returns>
        public bool		GrowBufLen		(int NewLen,int GrowBy)
        {
	        bool success=true;

	        try {
		        if(NewLen<=0) {		//They are wanting to zero thinkgs out
			        BufLen = 0;
			        BufAlloc = 0;
			        if(buf != null) {
				        buf = null;
			        }
		        } else if(NewLen<=BufAlloc) {	//New len fits in current buffer
				        BufLen = NewLen;
		        } else {			//Doesn't fit, gotta reallocate
			        if(buf != null) {
				        // The incoming GrowBy argument is overwritten here, so its value never
				        // matters. Example: BufAlloc 16, NewLen 40 doubles 16 to 32 to 64, giving
				        // a 64-byte array with BufLen 40.
				        GrowBy  = BufAlloc;
				        if(GrowBy <= 0) {
					        GrowBy = NewLen; 
				        } else {
					        while(GrowBy < NewLen) {
						        GrowBy = 2 * GrowBy;
					        }
				        }
				        byte[] NewBuf = new byte[GrowBy];
				        // Only the first BufLen bytes are carried over; bytes beyond the old
				        // length start as zero.
				        Array.Copy(buf,NewBuf,BufLen);
				        buf = null;
				        buf = NewBuf;
				        BufAlloc    = GrowBy;
				        BufLen    = NewLen;
			        } else {
				        // With no array yet the allocation is exact, not doubled.
				        BufAlloc	= NewLen;
				        BufLen	= NewLen;
				        buf			= new byte[BufAlloc];
			        }
		        } 
	        } finally {
	        }

	        return success;
        }

		/// <summary>
		/// This will change the length of the array.  If it does not fit in the allocated space, the space is
		/// reallocated through SetAlloc() and the existing data is not kept.
		/// </summary>
		/// <param name="NewLen">Length for array</param>
		/// <returns>True on success, false otherwise.</returns>
        public bool		SetLen			(int NewLen)
        {
	        bool success=true;

	        try {
		        if(NewLen<=BufAlloc) {	//New len fits in current buffer
			        BufLen = NewLen;
		        } else {			//Doesn't fit, gotta reallocate
			        // SetAlloc throws away the old array, so data is not preserved when the length
			        // outgrows the allocation.
			        success = SetAlloc(NewLen);
			        // BufLen takes BufAlloc rather than NewLen; on a failed allocation both are
			        // zero, so the length becomes zero.
			        BufLen  = BufAlloc;
		        } 
	        } finally {
	        }

       	    return success;
        }

		/// <summary>
		/// Set the allocated space for the array. 
		/// </summary>
		/// <param name="NewAlloc">New alloced space</param>
		/// <returns>True on success, false otherwise</returns>
		/// <remarks>This function causes the array to be dropped if you allocate more space with this function.</remarks>
		public bool		SetAlloc		(int NewAlloc)
		{
	        bool success=true;

	        try {
		        if(NewAlloc>BufAlloc) {		//Not already that big..
			        // Reset clears BufLen, so the old length is saved first and restored
			        // afterwards even though the new array is all zeros.
			        int OldLen	= BufLen;
			        Reset();
			        BufLen		= OldLen;
			        BufAlloc	= NewAlloc;
			        buf			= new byte[BufAlloc];
		        }        //Else it's already that big so who cares...
	        } catch {
		        success	= false;
		        buf		= null;
		        BufAlloc	= 0;
		        BufLen	= 0;
	        }

	        return success;
		}

		/// <summary>
		/// Sets the array length.  If it does not fit in the allocated space, the space is grown to at least
		/// twice its current size and the existing data is kept.
		/// </summary>
		/// <param name="NewLen">Minimum length for the array</param>
		/// <returns></returns>
        public bool		GrowTo			(int NewLen)
        {
    	    bool success=true;

	        try {
		        // This test is strict, so NewLen equal to BufAlloc still reallocates and doubles
		        // the allocation.
		        if(NewLen<BufAlloc) {	//NewLen fits in current buffer
			        BufLen = NewLen;
			        return success;
		        }             //Else doesn't fit, gotta reallocate more
	        	if(buf==null) {
		        	SetLen(NewLen);
		        } else {
			        int NewAlloc = NewLen;
			        // Doubling keeps repeated small appends amortised. Example: BufAlloc 8, NewLen
			        // 9 gives 16; BufAlloc 8, NewLen 30 gives 30.
			        NewAlloc	 = Math.Max(BufAlloc*2,NewLen);
			        byte[] NewBuf = new byte[NewAlloc];
			        Array.Copy(buf,NewBuf,BufLen);
			        buf			= null;
			        buf			= NewBuf;
			        BufAlloc	= NewAlloc;
			        BufLen		= NewLen;
		        }
	        } finally {
	        }

	        return success;
        }

		/// <summary>
		/// This function causes the buffer to realloc to at least the specified length.  Unlike GrowTo(), this 
		/// function preallocates space so that additional access does not cause more reallocation.  If no buffer
		/// was allocated yet, the array length is set to 0.
		/// </summary>
		/// <param name="NewAlloc">Minimum amount of preallocated space</param>
		/// <returns>True on success, false otherwise.</returns>
        public bool		GrowAllocTo		(int NewAlloc)
        {
	        bool success=true;

	        try {
		        if(NewAlloc<=BufAlloc) {	//NewLen fits in allocated space
		        } else {
			        if(buf==null) {
				        // With no array yet, this path leaves the length at zero so the space is
				        // only reserved, not in use.
				        SetAlloc(NewAlloc);
				        BufLen	= 0;
			        } else {
				        // Unlike GrowTo, this allocates exactly NewAlloc bytes without doubling
				        // and leaves BufLen unchanged.
				        byte[] NewBuf = new byte[NewAlloc];
				        Array.Copy(buf,NewBuf,BufLen);
				        buf		= null;
				        buf		= NewBuf;
				        BufAlloc	= NewAlloc;
			        }
		        }
	        } catch {
		        success	=    false;
		        buf		=    null;
		        BufAlloc	=    0;
		        BufLen	=    0;
	        }
	        
	        return success;
        }
		
		/// <summary>
		/// See GrowAllocTo(), this does -not- append to the array, only the allocated space grows.
		/// </summary>
		/// <param name="NewDelta">Amount to grow array by (bytes)</param>
		/// <returns></returns>
		public bool		GrowAllocBy		(int NewDelta) { return GrowAllocTo(BufAlloc + NewDelta); }

		/// <summary>
		/// Swap the internals of two buffers.  No memory is copied just the internal pointers are changed.
		/// This is useful for adding items to the front of a queue without much overhead.
		/// </summary>
		/// <param name="NewBuf">Buffer to swap with</param>
		/// <returns>True when finished.</returns>
		public bool		Swap			(Buf NewBuf)
        {
	        // ReadPos is not part of the swap; each buffer keeps its own read position, which may
	        // now lie past its new length.
	        byte[]	OldBuf    = NewBuf.buf;
	        int		OldAlloc  = NewBuf.BufAlloc;
	        int		OldLen    = NewBuf.BufLen;

	        NewBuf.buf		= buf;
	        NewBuf.BufLen	= BufLen;
	        NewBuf.BufAlloc	= BufAlloc;

	        buf				= OldBuf;
	        BufLen			= OldLen;
	        BufAlloc		= OldAlloc;

	        return true;
        }
		
		/// <summary>
		/// Send the contents of the current buffer to another buffer.  Similar to memcpy().
		/// </summary>
		/// <param name="NewBuf">Buffer to copy contents into</param>
		/// <param name="Len">Length of data to copy, will be truncated by Buf.Len in necessary</param>
		/// <returns>Number of bytes copied</returns>
		public int		Read			(byte[] NewBuf, int Len)
        {
            return Read(NewBuf, 0, Len);
        }

        /// <summary>
        /// Send the contents of the current buffer to another buffer.  Similar to memcpy().
        /// </summary>
        /// <param name="NewBuf">Buffer to copy contents into</param>
        /// <param name="startOffset">starting offset to copy data into</param>
        /// <param name="Len"></param>
        /// <returns></returns>
        public int Read(byte[] NewBuf, int startOffset, int Len)
        {
            // A request past the end is clipped to the bytes remaining. Example: BufLen 10,
            // ReadPos 7, Len 5 copies 3 bytes.
            if (ReadPos + Len > BufLen) {	//Do some sanity checks...
                Len = BufLen - ReadPos;
            }

            // ReadPos can exceed BufLen after the length shrinks, making the remaining count
            // negative; zero is used instead.
            if (Len < 0) {
                Len = 0;
            }

            if (Len != 0) {	//No sense copying if there's nothing to copy...
                Array.Copy(buf, ReadPos, NewBuf, startOffset, Len);
            }

            ReadPos += Len;

            return Len;
        }

		/// <summary>
		/// Write a new buffer onto the end of this one, similar to memcpy, growing the buffer as needed.
		/// </summary>
		/// <param name="NewBuf">Array to put on end</param>
		/// <param name="Len">Length of data</param>
		/// <returns>Size of data written</returns>

		public int		Write			(byte[] NewBuf, int Len)
        {
	        int oldLen = BufLen;
	        // GrowBy extends BufLen, so the new bytes go after the old end and the read position
	        // does not move.
	        GrowBy(Len);	//Make sure there's enough space...
        	
	        Array.Copy(NewBuf,0,buf,oldLen,Len);

	        return Len;
        }

		/// <summary>
		/// Seek within a buffer.  Only modifies the internal readpos pointer (defined by the From pointer), so it does not lose data
		/// or trim the array.
		/// </summary>
		/// <param name="Pos">Amount to move the cursor.</param>
		/// <param name="From">If 0, it moves the cursor relative to its current position.  If less than 0, moves the cursor
		/// relative to the end of the array.  Greater than 0 seeks relative to the beginning of the array.</param>
		/// <returns></returns>
		public int		Seek			(int Pos, int From)
		{
			if(From == 0) { //Seek back or forward relative to current head....
					ReadPos += Pos;
			} else if(From < 0) { //Seek back from the end...
					// For the end-relative case Pos counts backward, so Seek(3, -1) on a 10-byte
					// buffer lands at 7.
					ReadPos = (BufLen - Pos);
			} else {			//Seek relative to the beginning...
					ReadPos = Pos;
			}
			// The result is always clamped into the range 0 to BufLen.
			if(ReadPos < 0) ReadPos = 0;
			if(ReadPos > BufLen) ReadPos = BufLen;

			//Return the new head position
            return ReadPos;
		}

		/// <summary>
		/// Copies the specified from the source buffer to this buffer, growing the buffer if needed.  Data is placed after the
		/// end of this buffer.  This doesn't set the readPos variable.
		/// </summary>
		/// <param name="source">The source buffer</param>
		/// <param name="start">The starting location in the source buffer</param>
		/// <param name="length">How much data to copy</param>
		public void CopyMemory(Buf source, int start, int length)
		{
			System.Diagnostics.Debug.Assert(source.GetLen()>=start+length);
			System.Diagnostics.Debug.Assert(GetLen()>=length);
			// Despite the summary, the bytes go to the start of this buffer, overwriting positions
			// 0 to length-1, and the length does not change. If either check fails, nothing is
			// copied.
			if(source.GetLen()>=start+length && GetLen()>=length){
				int j=start;
				for(int i=0;i<length;i++){
					buf[i]=source.buf[j];
					j++;
				}
			}
		}

		/// <summary>
		/// Load a file into the buffer.
		/// </summary>
		/// <param name="Filename">Filename string, drive + path + filename allowed.</param>
		/// <returns>True if eveything worked, false otherwise.</returns>

		public bool		LoadFromFile	(string Filename)
        {
	        bool success=false;

	        if(File.Exists(Filename)) {
		        using(FileStream file = File.Open(Filename,FileMode.Open,FileAccess.Read,FileShare.Read)) {
			        if(file!=null) {
				        success = LoadFromFile(file);
				        file.Close();
			        }
		        }
	        }

	        return success;
        }

		/// <summary>
		/// Save a buffer to a file
		/// </summary>
		/// <param name="Filename">File to save to.</param>
		/// <returns>TRUE if it saved properly, FALSE on error.</returns>

		public bool		SaveToFile		(string Filename)
        {
	        bool success=false;

	        using(FileStream file = File.Open(Filename,FileMode.Create,FileAccess.ReadWrite,FileShare.None)) {
		        if(file!=null) {
			        success = SaveToFile(file);
			        file.Close();
		        }
	        }

	        return success;
        }

		/// <summary>
		/// Used by LoadFromFile().  This WILL overwrite the buffer stream.  The surrounding routine should reset this buffer if it is 
		/// important... This reads exactly the length of the sream.
		/// </summary>
		/// <param name="file">Stream to use</param>
		/// <returns>TRUE if loaded, FALSE otherwise</returns>

		private bool LoadFromFile(Stream file)
        {
	        int Length;

	        // Only the bytes from the stream's current position to its end are read, not the whole
	        // stream.
	        Length = (int)(file.Length - file.Seek(0,SeekOrigin.Current));
	        SetLen(Length);

	        // An empty stream leaves no array to read into, and nothing to read.
	        if(Length>0)
		        Length = file.Read(buf,0,Length);
	        // A single Read call may return fewer bytes than requested, so the length is trimmed
	        // to what actually arrived.
	        SetLen(Length);

	        return true;
        }

		/// <summary>
		/// Save a buffer to a stream
		/// </summary>
		/// <param name="file">Stream to save to.</param>
		/// <returns>TRUE if it saved properly, FALSE on error.</returns>

		private bool		SaveToFile      (Stream file)
        {
	        // This writes from offset zero regardless of ReadPos; a buffer that never held data has
	        // no array and writes nothing.
	        if(GetLen()>0)
		        file.Write(buf,0,GetLen());

	        return true;
        }

		/// <summary>
		/// Compare the contents of one buffer to another 
		/// </summary>
		/// <param name="NewBuf">Buffer to compared against</param>
		/// <returns>True on equivalent, false otherwise</returns>

		public bool		Equals			(Buf NewBuf)
        {
	        bool success = true;

	        int Length = NewBuf.GetLen();

	        if(GetLen() < Length)   Length = GetLen();

	        // Common bytes are compared first; equal prefixes of different lengths still compare
	        // unequal through the length test below.
	        for(int i=0;i < Length && success;++i) {
		        if(buf[i] != NewBuf.buf[i]) {
			        success = false;
		        }
	        }
	        if(success) {
		        success = (NewBuf.GetLen() == GetLen());
	        }

	        return success;
        }

		/// <summary>
		/// Reset the buffer read pointer....useful after reading
		/// to clear the cursor for the next set of data
		/// </summary>
		public void			ResetRead() { ReadPos = 0; }
        
		/// <summary>
		/// Get the read position
		/// </summary>
		/// <returns>Read position (aka offset)</returns>
		public int			GetReadPos() { return ReadPos; }

		/// <summary>
		/// Reads a single byte out of the buffer, as defined by readpos.
		/// Moves the cursor by one.
		/// </summary>
		/// <returns>Value read</returns>
		public byte		ReadByte()
		{
			byte ret = 0;

			// Every typed read returns zero and leaves ReadPos unchanged when too few bytes
			// remain, so a short buffer yields zeros rather than an exception.
			if (buf != null && BufLen-ReadPos>=1)
			{
				ret = buf[ReadPos];
				ReadPos++;
			}

			return ret;
		}

		/// <summary>
		/// Read a signed byte.
		/// </summary>
		/// <returns></returns>
		public sbyte		ReadSByte()
		{
			sbyte ret = 0;

			if (buf != null && BufLen-ReadPos>=1)
			{
				ret = (sbyte)buf[ReadPos];
				ReadPos++;
			}

			return ret;

		}
        /// <summary>
        /// Reads a signed 16 bit integer from the buffer.
        /// </summary>
        /// <returns>Value read</returns>
        public short ReadInt16() {
            short ret = 0;
			if (buf != null && BufLen-ReadPos>=2) {
				// BitConverter uses the machine's byte order, which is little-endian on the
				// Windows platforms this targets.
				ret = BitConverter.ToInt16(buf,ReadPos);
				ReadPos +=2;
			}
			return ret;
        }

		/// <summary>
		/// Reads a signed long (32 bit) from the buffer.
		/// </summary>
		/// <returns>Value read</returns>
		public int ReadInt32()
		{
			int ret = 0;

			if (buf != null && BufLen-ReadPos>=4)
			{
				ret = BitConverter.ToInt32(buf,ReadPos);
				ReadPos +=4;
			}

			return ret;
		}

		/// <summary>
		/// Reads an signed 64 bit integer from the buffer
		/// </summary>
		/// <returns>Value read</returns>
		public long ReadInt64()
		{
			long ret = 0;

			if (buf != null && BufLen-ReadPos>=8)
			{
				ret = BitConverter.ToInt64(buf,ReadPos);
				ReadPos +=8;
			}

			return ret;
        }

		/// <summary>
		/// Reads an unsigned 16 bit integer from the buffer.
		/// </summary>
		/// <returns>Value read</returns>
		public ushort ReadUInt16()
		{
			ushort ret = 0;

			if (buf != null && BufLen-ReadPos>=2)
			{
				ret = BitConverter.ToUInt16(buf,ReadPos);
				ReadPos +=2;
			}

			return ret;
		}

		/// <summary>
		/// Reads an unsigned 32 bit integer from the buffer
		/// </summary>
		/// <returns>Value read</returns>
		public uint ReadUInt32()
		{
			uint ret = 0;

			if (buf != null && BufLen-ReadPos>=4)
			{
				ret = BitConverter.ToUInt32(buf,ReadPos);
				ReadPos +=4;
			}

			return ret;
        }

		/// <summary>
		/// Reads an unsigned 64 bit integer from the buffer
		/// </summary>
		/// <returns>Value read</returns>
		public ulong ReadUInt64()
		{
			ulong ret = 0;

			if (buf != null && BufLen-ReadPos>=8)
			{
				ret = BitConverter.ToUInt64(buf,ReadPos);
				ReadPos +=8;
			}

			return ret;
		}
		/// <summary>
		/// Reads an 32bit floating point value from the buffer
		/// </summary>
		/// <returns>Value read</returns>
		public float ReadFloat()
		{
			float ret = 0;

			if (buf != null && BufLen-ReadPos>=4)
			{
				ret = BitConverter.ToSingle(buf,ReadPos);
				ReadPos +=4;
			}

			return ret;
		}
		/// <summary>
		/// Reads an 64bit floating point value from the buffer
		/// </summary>
		/// <returns>Value read</returns>
		public double ReadDouble() {
			double ret = 0;

			if (buf != null && BufLen-ReadPos>=8)
			{
				ret = BitConverter.ToDouble(buf,ReadPos);
				ReadPos +=8;
			}

			return ret;
		}

		/// <summary>
		/// Reads a string of a given length from the buffer
		/// </summary>
		/// <param name="length"></param>
		/// <returns>Value read</returns>
		public string ReadString(int length)
		{
			StringBuilder ret = new StringBuilder();
			// If fewer than length bytes remain, an empty string is returned and nothing is
			// consumed.
			if (buf != null && BufLen-ReadPos>=length) {
				while(length > 0) {
					// Each byte becomes the char with the same code, from 0 to 255, with no
					// encoding applied.
					ret.Append((char)buf[ReadPos]);
					ReadPos++;
					length--;
				}
			}
			return ret.ToString();
		}

		/// <summary>
		/// Write a byte to the end of the buffer
		/// </summary>
		/// <param name="value">The byte to write</param>
		public void WriteByte(byte value)
		{
			int OldBufLen = BufLen;
			// GrowBy may reallocate, so the index is the length taken before growing.
			GrowBy(1);	//Make sure there's enough space...
			buf[OldBufLen]=value;
		}

        /// <summary>
        /// Write a 16 bit signed integer to the end of the buffer
        /// </summary>
        /// <param name="value">The value to write</param>
        public void WriteInt16(short value) {
            Write(BitConverter.GetBytes(value), 2);
        }

		/// <summary>
		/// Write a 32 bit signed int to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteInt32(Int32 value)
		{
			Write(BitConverter.GetBytes(value),4);
		}

		/// <summary>
		/// Write a 64 bit signed int to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteInt64(Int64 value)
		{
			Write(BitConverter.GetBytes(value),8);
		}

		/// <summary>
		/// Write a 16 bit unsigned integer to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteUInt16(UInt16 value)
		{
			Write(BitConverter.GetBytes(value),2);
		}

		/// <summary>
		/// Write a unsigned 32 bit int to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteUInt32(UInt32 value)
		{
			Write(BitConverter.GetBytes(value),4);
		}

		/// <summary>
		/// Write an unsigned 64 bit int to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteUInt64(UInt64 value)
		{
			Write(BitConverter.GetBytes(value),8);
		}
		/// <summary>
		/// Write a 32bit float to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteFloat(float value)
		{
			Write(BitConverter.GetBytes(value),4);
		}
		/// <summary>
		/// Write a 64bit float to the end of the buffer
		/// </summary>
		/// <param name="value">The value to write</param>
		public void WriteDouble(double value)
		{
			Write(BitConverter.GetBytes(value),8);
		}
	
		/// <summary>
		/// Write a string to the end of the buffer 
		/// </summary>
		/// <param name="value">The string to write</param>
		/// <remarks>Note that the string may loose information if it has extended characters in it,
		/// eg the 0x142 character gets turned into 0x42.  Don't rely on this function for text manipulation
		/// when using extended character sets.</remarks>
		public void WriteString(string value)
		{
			for(int i=0;i<value.Length;i++){
				// Only the low byte of each char is kept, which mirrors ReadString's byte-to-char
				// mapping for codes 0 to 255.
				WriteByte((byte)(value[i]&0xFF));
			}
		}
    }
}
