/*
 * Holds one Text string that WriteTo writes into the given AmfBuffer with WriteString.
 * ReadFrom does nothing, and Id always returns PacketOpcodes.Opcode320.
 */
using System;
using App;

namespace App
{
    public sealed class TextItem : IObserver, IRankedObserver
    {
        public TextItem()
        {
        }

        public string Text;
        #region IRankedObserver Members
        public int Id()
        {
            return PacketOpcodes.Opcode320;
        }

        public void ReadFrom(AmfBuffer stream)
        {
        }
        #endregion

        public void WriteTo(AmfBuffer stream)
        {
            stream.WriteString(Text);
        }        
    }
}
