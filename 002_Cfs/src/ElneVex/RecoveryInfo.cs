/*
 * Carries details of a load that recovered from broken data.
 */
namespace ElneVex
{
    /// <summary>
    /// 読み込み時に壊れたデータから復元した時の情報
    /// </summary>
    public sealed class RecoveryInfo
    {
        public int CommitId;
        public string Message;
        public int LastValidCommitPosition;
    }
}
