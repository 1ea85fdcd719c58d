/*
 * Declares a generic progress-reporting interface and a task status enum with explicit values zero
 * to four.
 */
namespace Aiming.IteratorTasks
{
    public interface IProgress<T>
    {
        void Report(T value);
    }

	public enum TaskStatus
    {
        Created = 0,
        Running = 1,
        RanToCompletion = 2,
        Canceled = 3,
        Faulted = 4,
    }
}
