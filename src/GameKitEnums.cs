/// <summary>
/// Integer-backed enums for GameKit leaderboards, invites, match data, players and turn-based
/// matches. A cast to int yields the listed numbers, so FRIENDS is 0 while GLOBAL is 1, and TODAY
/// is 0 while ALL_TIME is 2.
/// </summary>
public enum GK_CollectionType {
    GLOBAL = 1,
    FRIENDS = 0,
}

public enum GK_InviteRecipientResponse {
    Accepted = 0,
    Declined = 1,
    Failed = 2,
    Incompatible = 3,
    UnableToConnect = 4,
    NoAnswer = 5,
}

public enum GK_MatchSendDataMode {
    RELIABLE = 0,
    UNRELIABLE = 1,
}

public enum GK_MatchType {
    TurnBased = 0,
    RealTime = 1,
}

public enum GK_PhotoSize {
    GKPhotoSizeSmall = 0,
    GKPhotoSizeNormal = 1,
}

public enum GK_PlayerConnectionState {
    Unknown = 0,
    Connected = 1,
    Disconnected = 2,
}

public enum GK_TimeSpan {
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0,
}

public enum GK_TurnBasedMatchOutcome {
    None = 0,
    Quit = 1,
    Won = 2,
    Lost = 3,
    Tied = 4,
    TimeExpired = 5,
    /// <summary>
    /// First to Fourth continue the numbering after the result outcomes, at 6 to 9.
    /// </summary>
    First = 6,
    Second = 7,
    Third = 8,
    Fourth = 9,
}

public enum GK_TurnBasedMatchStatus {
    Unknown = 0,
    Open = 1,
    Ended = 2,
    Matching = 3,
}

public enum GK_TurnBasedParticipantStatus {
    Unknown = 0,
    Invited = 1,
    Declined = 2,
    Matching = 3,
    Active = 4,
    Done = 5,
}
