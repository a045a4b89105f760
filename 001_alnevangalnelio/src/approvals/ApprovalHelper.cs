/*
 * Holds the pipe character used as the approval paths token, as a char const.
 */
namespace alnevan.galnelio.approvals
{
    public static class ApprovalHelper
    {
        public const char ApprovalPathsToken = '|';
    }
}
