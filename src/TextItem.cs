/*
 * Holds one Text string that Unsubscribe writes into the given AmfBuffer with WriteString.
 * Subscribe does nothing, and Priority always returns PacketOpcodes.Opcode320.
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
        [global::System.Runtime.CompilerServices.SpecialName]
        public int Priority()
        {
            return PacketOpcodes.Opcode320;
        }

        public void Subscribe(AmfBuffer stream)
        {
        }
        #endregion

        public void Unsubscribe(AmfBuffer stream)
        {
            stream.WriteString(Text);
        }        
    }
}
