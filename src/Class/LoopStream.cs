/*
 * Wraps a WaveStream so reads do not run out: when the source ends, Read rewinds it to the start
 * and keeps filling the buffer. Format, length and position are passed straight through to the
 * source.
 */
using NAudio.Wave;

namespace Xcontact_Agente.Class
{
    /// <summary>
    /// Plays its source over and over (the ring tone) until the player is stopped.
    /// </summary>
    public class LoopStream : WaveStream
    {
        private readonly WaveStream source;

        public LoopStream(WaveStream source)
        {
            this.source = source;
        }

        public override WaveFormat WaveFormat { get { return source.WaveFormat; } }

        public override long Length { get { return source.Length; } }

        public override long Position
        {
            get { return source.Position; }
            set { source.Position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            while (total < count)
            {
                int lidos = source.Read(buffer, offset + total, count - total);
                if (lidos == 0)
                {
                    // A zero read at position zero means the source is empty; breaking here stops
                    // an endless loop and returns what was read.
                    if (source.Position == 0) break;
                    source.Position = 0;
                }
                total += lidos;
            }
            return total;
        }
    }
}
