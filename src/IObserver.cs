/*
 * Declares observers that subscribe to and unsubscribe from AmfBuffer instances.
 */
namespace App {
    public interface IObserver {
        void Subscribe(AmfBuffer buffer);
        void Unsubscribe(AmfBuffer buffer);
    }
}
