/*
 * Defines numeric fax failure codes in three ranges: 4200s for problems with the supplied file,
 * 5100s for failures during fax transmission, and 5300s for internal errors. Every member has an
 * explicit value, so its number stays the same if members are reordered or inserted, and a cast
 * converts a code to or from its integer.
 */
namespace TeldeDex.IO.Models;

/// <summary>
/// The underlying type is int. Casting an int that matches no member, such as 4200 or 5200, still
/// succeeds but gives an unnamed value: Enum.IsDefined returns false for it and ToString returns
/// the bare number.
/// </summary>
public enum FaxErrorCode
{
    // =========================================================
    // 4200s — File errors
    // =========================================================
    FileFormatInvalid = 4201,
    FileTooLarge = 4202,
    FileDownloadFailed = 4203,

    // =========================================================
    // 5100s — Fax transmission errors
    // =========================================================
    UnknownFaxFailure = 5100,
    /// <summary>
    /// This range has no gaps from 5100 to 5161. If two members share a value, they compare equal
    /// and ToString returns only one of their names.
    /// </summary>
    CedToneExceeded5s = 5101,
    TimedOutWaitingForInitialCommunication = 5102,
    TimedOutWaitingForFirstMessage = 5103,
    TimedOutWaitingForProceduralInterrupt = 5104,
    HdlcCarrierDidNotStopTimely = 5105,
    FailedToTrainWithCompatibleModems = 5106,
    OperatorInterventionFailed = 5107,
    FarEndNotCompatible = 5108,
    FarEndNotAbleToReceive = 5109,
    FarEndNotAbleToTransmit = 5110,
    FarEndCannotReceiveAtResolution = 5111,
    FarEndCannotReceiveAtSize = 5112,
    UnexpectedMessageReceived = 5113,
    BadResponseToDcsOrTraining = 5114,
    ReceivedDcnAfterSendingPage = 5115,
    InvalidEcmResponseReceivedFromReceiver = 5116,
    ReceivedDcnWhileWaitingForDis = 5117,
    InvalidResponseAfterSendingPage = 5118,
    ReceivedOtherThanDisWhileWaitingForDis = 5119,
    NoResponseToDcsTrainingOrTcf = 5120,
    NoResponseAfterSendingPage = 5121,
    TimedOutWaitingForReceiverReadyEcmMode = 5122,
    InvalidEcmResponseReceivedFromTransmitter = 5123,
    DcsReceivedWhileWaitingForDtc = 5124,
    UnexpectedCommandAfterPageReceived = 5125,
    CarrierLostDuringFaxReceive = 5126,
    TimedOutWaitingForEol = 5127,
    TimedOutWaitingForFirstLine = 5128,
    TimerT2ExpiredWaitingForDcn = 5129,
    TimerT2ExpiredWaitingForPhaseD = 5130,
    TimerT2ExpiredWaitingForFaxPage = 5131,
    TimerT2ExpiredWaitingForNextFaxPage = 5132,
    TimerT2ExpiredWaitingForRrCommand = 5133,
    TimerT2ExpiredWaitingForNssDcsOrMcf = 5134,
    UnexpectedDcnWaitingForDcsOrDis = 5135,
    UnexpectedDcnWaitingForImageData = 5136,
    UnexpectedDcnWaitingForEomEopOrMps = 5137,
    UnexpectedDcnAfterEomOrMpsSequence = 5138,
    UnexpectedDcnAfterRrRnrSequence = 5139,
    UnexpectedDcnAfterRequestedRetransmission = 5140,
    /// <summary>
    /// Codes 5141 to 5147 describe TIFF file problems but sit in the transmission range, so the
    /// hundreds digit alone does not separate file issues from transmission ones.
    /// </summary>
    TiffFileCannotBeOpened = 5141,
    TiffPageNotFound = 5142,
    TiffFormatNotCompatible = 5143,
    TiffPageNumberTagMissing = 5144,
    IncorrectValuesForTiffTags = 5145,
    BadTiffHeaderIncorrectValuesInFields = 5146,
    CannotAllocateMemoryForMorePages = 5147,
    DisconnectedAfterPermittedRetries = 5148,
    CallDroppedPrematurely = 5149,
    PollNotAccepted = 5150,
    FarEndsIdentNotAcceptable = 5151,
    FarEndsSubAddressNotAcceptable = 5152,
    FarEndsSelectivePollingAddressNotAcceptable = 5153,
    FarEndsPolledSubAddressNotAcceptable = 5154,
    FarEndsSenderIdentificationNotAcceptable = 5155,
    FarEndsPasswordNotAcceptable = 5156,
    FarEndsTransmittingSubscriberInternetAddressNotAcceptable = 5157,
    FarEndsInternetRoutingAddressNotAcceptable = 5158,
    FarEndsCallingSubscriberInternetAddressNotAcceptable = 5159,
    FarEndsInternetSelectivePollingAddressNotAcceptable = 5160,
    FarEndsCalledSubscriberInternetAddressNotAcceptable = 5161,

    // =========================================================
    // 5300s — Internal errors
    // =========================================================
    InternalError5300 = 5300,
    /// <summary>
    /// Renaming a member keeps its value, so integer casts are unaffected, but text from ToString
    /// or parsed by Enum.Parse changes with the name.
    /// </summary>
    InternalError5301 = 5301,
    InternalError5302 = 5302,
    InternalError5303 = 5303,
    InternalError5304 = 5304,
    InternalError5305 = 5305,
    InternalError5306 = 5306,
    InternalError5307 = 5307,
    InternalError5308 = 5308,
    InternalError5309 = 5309,
    InternalError5310 = 5310,
    InternalError5311 = 5311,
    InternalError5312 = 5312,
    InternalError5313 = 5313,
    /// <summary>
    /// This is a separate value from FileDownloadFailed (4203), so the two never compare equal.
    /// </summary>
    FailedToFetchFile = 5314,
    InternalError5315 = 5315,
    InternalError5316 = 5316,
    InternalError5317 = 5317,
}
