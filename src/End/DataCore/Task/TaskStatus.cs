/*
 * The two states a task can be in: running or stopped.
 */
namespace End.DataCore.Task
{
    public enum TaskStatus
    {
        Running,Stoped
    }
}
