/*
 * Holds one integer: ReadFrom fills it from an AmfBuffer, WriteTo writes it out, and Id
 * always returns 800.
 */
using System;
namespace App {
    public sealed class SizedValue : EncryptedMessage, IObserver, IRankedObserver {
        public int Value;
        /// <summary>
        /// Leaves Value at 0 until ReadFrom reads it from a buffer.
        /// </summary>
        public SizedValue() {}
        public SizedValue(int b) { Value = b; }
        public int Id() { return PacketIds.PacketId800; }
        public void ReadFrom(AmfBuffer b) {
            Value = b.ReadInt();
        }
        public void WriteTo(AmfBuffer b) {
            b.WriteInt(Value);
        }
    }
}
