/*
 * Declares a worker that is started, processes named AmfBuffer instances, then stopped.
 */
namespace App {
    public interface IWorker {
        void Start();
        void Process(string name, AmfBuffer buffer);
        void Stop();
    }
}
