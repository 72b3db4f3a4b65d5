/*
 * Adds the message's integer id to IObserver.
 */
namespace App {
    public interface IRankedObserver : IObserver {
        int Id();
    }
}
