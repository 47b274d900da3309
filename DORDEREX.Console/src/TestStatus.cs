/*
 * Lists the states a TestResult can hold; it starts as Running.
 */
namespace DORDEREX.Console
{
    public enum TestStatus
    {
        Cancelled,
        Failed,
        Passed,
        Running
    }
}
