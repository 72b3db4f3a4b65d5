/*
 * Holds one integer: Subscribe fills it from an AmfBuffer, Unsubscribe writes it out, and Priority
 * always returns 800 for ranking.
 */
using System;
namespace App {
    public sealed class SizedValue : EncryptedMessage, IObserver, IRankedObserver {
        public int Value;
        /// <summary>
        /// Leaves Value at 0 until Subscribe reads it from a buffer.
        /// </summary>
        public SizedValue() {}
        public SizedValue(int b) { Value = b; }
        public int Priority() { return 800; }
        public void Subscribe(AmfBuffer b) {
            Value = b.ReadInt();
        }
        public void Unsubscribe(AmfBuffer b) {
            b.WriteInt(Value);
        }
    }
}
