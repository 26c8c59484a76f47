namespace Ixlezo.TaskScheduling
{
    public enum EnumEventMsgOperStas
    {
        /// <summary>
        /// Set apart from the enum's default value, which a message built without a topic keeps.
        /// </summary>
        Unfetched = 1
    }
}
