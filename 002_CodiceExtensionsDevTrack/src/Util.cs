/*
 * Turns a branch name into a task string or number by dropping everything up to the last slash and
 * then a prefix of the configured length, and flattens text onto one line.
 */
using System;

namespace Codice.Extensions.DevTrack
{
    public class Util
    {
        public static string GetTaskStringFromBranch(
            string branchName,
            string configuredBranchPreffix)
        {
            int iIndex = branchName.LastIndexOf("/");
            if (iIndex > -1)
                branchName = branchName.Substring(iIndex + 1);

            // Only the prefix's length is used, not its text: "/main/scm123" with prefix "scm"
            // gives "123". A name no longer than the prefix yields null.
            if (branchName.Length > configuredBranchPreffix.Length)
            {
                return branchName.Substring(configuredBranchPreffix.Length);
            }

            return null;
        }

        public static int GetTaskNumberFromBranch(
            string branchName, string configuredBranchPreffix)
        {
            string sTask = GetTaskStringFromBranch(
                branchName, configuredBranchPreffix);

            if (sTask == null)
                return -1;

            try
            {
                // A remainder that is not numeric or overflows int makes Parse throw, so -1 is
                // returned.
                return int.Parse(sTask);
            }
            catch { /*ignore*/}

            return -1;
        }

        public static string GetPlainString(string source)
        {
            // Null becomes "." rather than an empty string.
            if (source == null)
                return ".";

            string sPlain = source.Replace('\n', ' ');
            sPlain = sPlain.Replace('\r', ' ');
            sPlain = sPlain.Replace('\t', ' ');
            return sPlain;
        }
    }
}
