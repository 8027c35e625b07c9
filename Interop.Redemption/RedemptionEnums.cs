/*
 * Gives named integer codes for message actions, SMTP logon kinds, save formats, tracking states
 * and delete modes; each enum has a Guid attribute and explicit values, so the numbers stay fixed
 * whatever the member order.
 */
namespace Redemption
{
    using System.Runtime.InteropServices;
    
    [Guid("952282C2-F0CF-4CFA-89ED-74A0D18DCDC3")]
    public enum rdoMessageAction
    {
        maOpen = 0,
        /// <summary>
        /// Values jump from 0 to 101 and skip 102, 107 and others, so arithmetic or range checks
        /// over this enum do not yield valid members.
        /// </summary>
        maReply = 101,
        maReplyAll = 103,
        maForward = 104,
        maPrint = 105,
        maSaveAs = 106,
        maReplyToFolder = 108,
        maDesignForm = 534,
    }

    [Guid("7009412D-CA32-4699-8DC6-25D9E9BF8CD1")]
    public enum rdoSMTPLogonKind
    {
        lkSameAsIncoming = 0,
        lkUseSMTPCredentials = 1,
        lkLogToIncomingFirst = 2,
    }

    [Guid("CA23DA0B-87D1-4FEC-AA2D-A3B634E515E9")]
    public enum rdoSaveAsType
    {
        olTXT = 0,
        olRTF = 1,
        olTemplate = 2,
        olMSG = 3,
        olDoc = 4,
        olHTML = 5,
        olVCard = 6,
        olVCal = 7,
        olICal = 8,
        olMSGUnicode = 9,
    }

    [Guid("E9C38C9E-6E8D-44DB-95CC-52670BBD54E6")]
    public enum rdoTrackingStatus
    {
        olTrackingNone = 0,
        olTrackingDelivered = 1,
        olTrackingNotDelivered = 2,
        olTrackingNotRead = 3,
        olTrackingRecallFailure = 4,
        olTrackingRecallSuccess = 5,
        olTrackingRead = 6,
        olTrackingReplied = 7,
    }

    [Guid("6256FFC9-99C6-44CB-86CE-FD6DC182C222")]
    public enum redDeleteFlags
    {
        /// <summary>
        /// Being zero, dfSoftDelete is what an unset redDeleteFlags field or
        /// default(redDeleteFlags) holds.
        /// </summary>
        dfSoftDelete = 0,
        dfMoveToDeletedItems = 1,
        dfHardDelete = 2,
    }
}
