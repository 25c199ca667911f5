/*
 * Reads a RIFF WAVE file into memory chunk by chunk. ParseFile reads the RIFF header, then loops
 * reading each chunk's four-byte ID and size, keeping "fmt " chunks as parsed format records and
 * "data" chunks as raw bytes, and reading and dropping the body of any other chunk. The loop ends
 * at the first exception, such as ReadInt32 hitting end of file. With a non-negative sample limit,
 * data chunks are cut so the per-channel total across chunks stays within it. FormatChunk and
 * DataChunks then return the kept chunks, and limiting data needs a format chunk read before it.
 */
using System;
using System.IO;
using System.Collections;

namespace IOBoard_Feature_ArbitraryWaveform
{
    class WaveReader{
        /// <summary>
        /// Set by ParseFile from the first four ASCII bytes, followed by dwFileLength and sRiffType
        /// from the next eight.
        /// </summary>
        public string sGroupID;
        public uint dwFileLength;
        public string sRiffType;
        private ArrayList WaveReaderChunks=new ArrayList();

        /// <summary>
        /// Running per-channel sample count over the kept data chunks; only updated when ParseFile
        /// gets a non-negative limit.
        /// </summary>
        public uint samplesPerChannelAllChunks=0;
        /// <summary>
        /// Set when a data chunk was cut to honour the limit; reset at the start of each ParseFile.
        /// </summary>
        public bool fileTruncated=false;

        public void ParseFile(string path, bool HeaderOnly, int maxSamplesPerChannel) 
        {
            using (FileStream fs = new FileStream (path, FileMode.Open, FileAccess.Read))
            using (BinaryReader r = new BinaryReader(fs))
            {
                byte[] buf = new byte[4];
                        
                r.Read (buf, 0, 4);
                sGroupID = System.Text.Encoding.ASCII.GetString(buf);
                dwFileLength = (uint)r.ReadInt32();
                buf=new byte[4];
                r.Read (buf, 0, 4);
                sRiffType = System.Text.Encoding.ASCII.GetString(buf);
                fileTruncated=false;
                while (true)
                {
                    //read chunk id and length
                    buf=new byte[4];
                    string fmt_ChunkID="";
                    uint fmt_ChunkSize=0;
                    try
                    {
                        // At end of file Read returns zero bytes and the following ReadInt32
                        // throws, which the catch turns into the loop's exit.
                        r.Read(buf,0,4);            
                        fmt_ChunkID = System.Text.Encoding.ASCII.GetString(buf);
                        fmt_ChunkSize = (uint)r.ReadInt32();

                        //a chunk can not hold more bytes than remain in the file
                        long remainingBytes = fs.Length - fs.Position;
                        if (remainingBytes < 0)
                            remainingBytes = 0;
                        if (fmt_ChunkSize > remainingBytes)
                            fmt_ChunkSize = (uint)remainingBytes;

                        //data chunk..limit the samples read from this chunk
                        if (fmt_ChunkID=="data" && maxSamplesPerChannel>=0)
                        {
                            WaveReaderChunk_Fmt fmt=FormatChunk;
                            if (fmt.Equals(null))
                                throw new Exception("data chunk occurs before fmt chunk");
                            // Fewer than 8 bits makes dwBitsPerSample/8 zero, and zero channels is
                            // a zero divisor too; either would fail the next division.
                            if (fmt.wChannels == 0 || fmt.dwBitsPerSample < 8)
                                throw new Exception("fmt chunk has an invalid channel count or sample size");
                            // Samples per channel in this chunk: 8000 bytes, 2 channels, 16 bits
                            // gives 8000/2/2 = 2000.
                            uint samplesToRead=fmt_ChunkSize/(fmt.wChannels)/(fmt.dwBitsPerSample/8);
                            if (samplesPerChannelAllChunks+samplesToRead>maxSamplesPerChannel)
                            {
                                // With a limit of 1500 and none read yet, 1500 are kept and the
                                // size becomes 1500*2*2 = 6000 bytes.
                                samplesToRead=(uint)maxSamplesPerChannel-samplesPerChannelAllChunks;
                                fmt_ChunkSize=(samplesToRead)*(fmt.wChannels)*(fmt.dwBitsPerSample/8);
                                fileTruncated=true;
                            }
                            samplesPerChannelAllChunks+=samplesToRead;                 
                        }
                        //read the data as bytes
                        buf=new byte[fmt_ChunkSize];
                        // Only fmt_ChunkSize bytes are read, after clamping and any truncation.
                        r.Read (buf, 0, (int)fmt_ChunkSize);
                    }
                    catch
                    {
                        break;
                    }
                    if (fmt_ChunkID=="fmt ")//format chunk
                    {                
                        WaveReaderChunks.Add((object)new WaveReaderChunk_Fmt(fmt_ChunkID,fmt_ChunkSize,buf));
                        // With HeaderOnly the loop stops after the first format chunk, so no later
                        // chunk is read.
                        if (HeaderOnly)
                            break;
                    } 
                    else if (fmt_ChunkID=="data") //data chunk
                    {
                        WaveReaderChunks.Add((object)new WaveReaderChunk_Data(fmt_ChunkID,fmt_ChunkSize,buf));
                    }     
                    else
                    {
                        //other chunk id's can be inserted here                    
                    }
                }                
                r.Close();
            }
        }

        /// <summary>
        /// FormatChunk : read only property, returns the format (fmt ) chunk
        /// </summary>
        public WaveReaderChunk_Fmt FormatChunk
        {
            get
            {
                // Returns the first format chunk in file order, or null if none has been kept.
                foreach (object obj in WaveReaderChunks)
                {
                    if (obj is WaveReaderChunk_Fmt)
                        return ((WaveReaderChunk_Fmt)obj);
                }
                return null;
            }
        }

        /// <summary>
        /// DataChunks : read only property, returns all the data chunks
        /// </summary>
        public WaveReaderChunk_Data[] DataChunks
        {
            get
            {
                // Builds a new array on each call, in file order; it is empty if no data chunk was
                // kept.
                ArrayList chunks=new ArrayList();
                foreach (object obj in WaveReaderChunks)
                {
                    if (obj is WaveReaderChunk_Data)
                        chunks.Add(((WaveReaderChunk_Data)obj));
                }
                return (WaveReaderChunk_Data[])(chunks.ToArray(typeof(WaveReaderChunk_Data)));
            }
        }
    }

    /// <summary>
    /// Riff Chunk base class
    /// </summary>
    class WaveReaderChunk{
        public string sChunkID;
        public uint dwChunkSize;
    }
    /// <summary>
    /// Format Chunk object
    /// </summary>
    class WaveReaderChunk_Fmt : WaveReaderChunk {        
        public ushort wFormatTag;
        public ushort wChannels;
        public uint dwSamplesPerSec;
        public uint dwAvgBytesPerSec;
        public ushort wBlockAlign;
        public uint dwBitsPerSample;

        /// <summary>
        /// Reads the first 16 bytes as little-endian fields in WAVE fmt order; shorter contents
        /// make the reader throw, and this constructor runs outside ParseFile's try.
        /// </summary>
        public WaveReaderChunk_Fmt(string sChunkID, uint dwChunkSize, byte[] contents) {            
            System.IO.Stream stream=new MemoryStream(contents);
            BinaryReader reader = new BinaryReader(stream);
            this.sChunkID = sChunkID;
            this.dwChunkSize = dwChunkSize;
            wFormatTag = (ushort)reader.ReadInt16();
            wChannels = (ushort)reader.ReadInt16();
            dwSamplesPerSec = (uint)reader.ReadInt32();
            dwAvgBytesPerSec = (uint)reader.ReadInt32();
            wBlockAlign = (ushort)reader.ReadInt16();
            dwBitsPerSample = (uint)reader.ReadInt16();                
        }
    }
    /// <summary>
    /// Data Chunk object
    /// </summary>
    class WaveReaderChunk_Data : WaveReaderChunk{
        /// <summary>
        /// Raw sample bytes as stored in the file, with length equal to dwChunkSize.
        /// </summary>
        public byte[] data;
        public WaveReaderChunk_Data(string sChunkID, uint dwChunkSize, byte[] contents) {
            this.sChunkID = sChunkID;
            this.dwChunkSize = dwChunkSize;
            this.data = contents;
        }
    }
}
