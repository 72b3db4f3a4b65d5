/*
 * Adds an integer Priority to IObserver, declared as a method marked SpecialName.
 */
namespace App {
    public interface IRankedObserver : IObserver {
        [System.Runtime.CompilerServices.SpecialName]
        int Priority();
    }
}
