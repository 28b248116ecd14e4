/// <summary>
/// Integer-backed enums for iOS date pickers, dialog results, gallery image formats, StoreKit
/// errors, purchase states, music playback and ad banner position.
/// </summary>
public enum IOSDateTimePickerMode {
    /// <summary>
    /// Modes start at 1, so a default enum value of 0 names no member.
    /// </summary>
    Time = 1,
    Date = 2,
    DateAndTime = 3,
    CountdownTimer = 4,
}

public enum IOSDialogResult {
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4,
}

public enum IOSGalleryLoadImageFormat {
    PNG = 0,
    JPEG = 1,
}

public enum IOSTransactionErrorCode {
    SKErrorUnknown = 0,
    SKErrorClientInvalid = 1,
    SKErrorPaymentCancelled = 2,
    SKErrorPaymentInvalid = 3,
    SKErrorPaymentNotAllowed = 4,
    SKErrorStoreProductNotAvailable = 5,
    SKErrorPaymentNoPurchasesToRestore = 6,
    SKErrorPaymentServiceNotInitialized = 7,
    /// <summary>
    /// SKErrorNone is 8, not 0, so a zero value means SKErrorUnknown.
    /// </summary>
    SKErrorNone = 8,
}

public enum InAppPurchaseState {
    Purchased = 0,
    Failed = 1,
    Deferred = 2,
    Restored = 3,
}

public enum MP_MusicPlaybackState {
    Stopped = 0,
    Playing = 1,
    Paused = 2,
    MPMInterrupted = 3,
    SeekingForward = 4,
    SeekingBackward = 5,
}

public enum MP_MusicRepeatMode {
    /// <summary>
    /// Default is 0 in both music mode enums, so None and Off have to be set explicitly.
    /// </summary>
    Default = 0,
    None = 1,
    One = 2,
    All = 3,
}

public enum MP_MusicShuffleMode {
    Default = 0,
    Off = 1,
    Songs = 2,
    Albums = 3,
}

public enum iAdGravity {
    TOP = 0,
    BOTTOM = 1,
}
