using System;

namespace Solrovan.Parser
{
    /// <summary>
    /// Settings of the log analyser: the folder of the log files and the four keyword expressions.
    /// </summary>
    [Serializable]
    public class LogAnalyserSettings
    {
        public string LogFilesDirectory;
        public string ExcludeExpression;
        public string ErrorExpression;
        public string WarningExpression;
        public string InformationExpression;
    }

    /// <summary>
    /// The expressions that the settings editor sets by default, one per record type.
    /// </summary>
    public static class Constants
    {
        public const string SETTING_EXCLUDE_EXP_DEFAULT = "";
        public const string SETTING_ERROR_EXP_DEFAULT = "Error";
        public const string SETTING_WARNING_EXP_DEFAULT = "Warning";
        public const string SETTING_INFORMATION_EXP_DEFAULT = "Information";
    }
}
