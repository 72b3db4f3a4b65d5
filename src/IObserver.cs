/*
 * Declares messages that are read from and written to AmfBuffer instances.
 */
namespace App {
    public interface IObserver {
        void ReadFrom(AmfBuffer buffer);
        void WriteTo(AmfBuffer buffer);
    }
}
