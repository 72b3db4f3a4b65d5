/*
 * Holds the input and output buffers with their positions, available counts and running totals for
 * a deflate or inflate pass. It hands the work to a DeflateState or InflateState, passing itself
 * so the state can move these fields. An Initialize or InitializeInflate call must come first.
 * Each wrapper returns StreamError (-2) while its state is missing, and the End calls discard the
 * state afterwards.
 */
using System;
using App;

namespace App
{
    public sealed class CompressionStream
    {
        // The output fields: where what comes out of a pass is written, for the caller to take.
        public byte[] outputBuffer;
        public int outPos;
        public int outAvail;
        public long totalOut;

        // The input fields: what the caller hands in for a pass to take.
        public byte[] inputBuffer;
        public int inPos;
        public int inAvail;
        public long totalIn;

        const int MaxWindowBits = 15;

        const int NoFlush = 0;
        const int PartialFlush = 1;
        const int SyncFlush = 2;
        const int FullFlush = 3;
        const int Finish = 4;
        const int MaxMemoryLevel = 9;
        const int Ok = 0;
        const int StreamEnd = 1;
        const int NeedDictionary = 2;
        /// <summary>
        /// Result codes returned by the wrappers; only StreamError is produced in this class
        /// itself.
        /// </summary>
        const int ErrorNumber = (-1);
        const int StreamError = (-2);
        const int DataError = (-3);
        const int MemoryError = (-4);
        const int BufferError = (-5);
        const int VersionError = (-6);


        public string Message;

        internal InflateState inflater;
        internal DeflateState deflater;
        internal int pendingFlush;
        public long checksum;

        internal Adler32Checksum checksumTracker = new Adler32Checksum();

        public CompressionStream()
        {
        }

        static readonly int DefaultLevel = 6;

        /// <summary>
        /// Passes DefaultLevel, 6, zlib's default compression level, to the overload below.
        /// </summary>
        public int Initialize()
        {
            return Initialize(DefaultLevel);
        }

        public int Initialize(int level)
        {
            deflater = new DeflateState();
            return deflater.Initialize(this, level);
        }

        public int Deflate(int flush)
        {
            if (deflater == null)
                return StreamError;
            return deflater.Deflate(this, flush);
        }

        public int DeflateEnd()
        {
            if (deflater == null)
                return StreamError;
            int result = deflater.DeflateEnd(this);
            deflater = null;
            return result;
        }

        public int Flush()
        {
            if (deflater == null)
                return StreamError;
            return deflater.Flush(this);
        }

        public int DeflateWrite(byte[] data, int length)
        {
            if (deflater == null)
                return StreamError;
            return deflater.DeflateWrite(this, data, length);
        }

        public int InitializeInflate(int windowBits)
        {
            // Caps the window size at MaxWindowBits, 15.
            return InitializeInflate(windowBits, MaxWindowBits);
        }

        public int InitializeInflate(int windowBits, int maxBits)
        {
            inflater = new InflateState();
            return inflater.InitializeInflate(this, windowBits, maxBits);
        }

        public int Inflate(int flush)
        {
            if (inflater == null)
            {
                return StreamError;
            }
            return inflater.Inflate(this, flush);
        }

        public int InflateEnd()
        {
            if (inflater == null)
                return StreamError;
            int result = inflater.InflateEnd();
            inflater = null;
            return result;
        }

        public int InflateSync(int first, int second)
        {
            if (inflater == null)
                return StreamError;
            return inflater.InflateSync(this, first, second);
        }

        public int InflateSetDictionary(byte[] dictionary, int length)
        {
            if (inflater == null)
                return StreamError;
            return inflater.InflateSetDictionary(this, dictionary, length);
        }

        /// <summary>
        /// Moves min(deflater.pending, outAvail) bytes from pendingBuffer at pendingOut into
        /// outputBuffer at outPos and advances both cursors and totalOut. For example, with pending
        /// 10 and outAvail 4 it copies 4 bytes, leaving pending 6 and outAvail 0. When pending
        /// reaches 0, pendingOut goes back to 0 so the next fill starts at the buffer front.
        /// </summary>
        internal void FlushPending()
        {
            int length = deflater.pending;
            if (length > outAvail)
                length = outAvail;
            if (length == 0)
                return;

            Array.Copy(deflater.pendingBuffer,
              deflater.pendingOut,
              outputBuffer, outPos, length);
            outPos += length;
            deflater.pendingOut += length;

            totalOut += length;

            outAvail -= length;
            deflater.pending -= length;
            if (deflater.pending == 0)
            {
                deflater.pendingOut = 0;
            }
        }

        /// <summary>
        /// Copies min(inAvail, size) bytes from inputBuffer at inPos into buffer at start and
        /// returns that count, or 0 when nothing is available. With inAvail 100 and size 30 it
        /// returns 30 and leaves inAvail 70. It needs deflater to be set.
        /// </summary>
        internal int ReadInput(byte[] buffer, int start, int size)
        {
            int length = inAvail;
            if (length > size)
                length = size;
            if (length == 0)
                return 0;

            inAvail -= length;

            // The Adler-32 checksum runs over the bytes before they are copied out, and only when
            // deflater.noHeader is 0.
            if (deflater.noHeader == 0)
            {
                checksum = checksumTracker.Update(checksum,
                  inputBuffer, inPos, length);
            }

            Array.Copy(inputBuffer, inPos, buffer, start, length);
            inPos += length;
            totalIn += length;
            return length;
        }
        /// <summary>
        /// Drops the buffers, the message and checksumTracker, but leaves inflater and deflater as
        /// they are.
        /// </summary>
        public void Reset()
        {
            outputBuffer = null;
            inputBuffer = null;
            Message = null;
            checksumTracker = null;
        }
    }
}
