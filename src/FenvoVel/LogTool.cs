/*
 * Declares log-period and message-kind enumerations with no behaviour of their own.
 */
namespace FenvoVel
{
    public enum LogType
    {
        Daily, 
        Weekly,
        Monthly,
        Annually
    };

    public enum MsgType
    {
        Unknown,
        Information,
        Warning,
        Error,
        Success
    }
}
