/// <summary>
/// Confirmation steps numbered 0 to 4: sending a message, reading inbox and spam, clearing trash,
/// then other work.
/// </summary>
internal enum ConfirmOpStateDef
{
    SEND_SMS,
    READ_INBOX_FOLDER,
    READ_SPAM_FOLDER,
    DELETE_TRASH_FOLDER,
    RUN_OTHER
}

/// <summary>
/// Check-in form answers, kept as strings apart from the OK flag.
/// </summary>
public struct CheckInInfoDef
{
    public string Name;
    public string Phone;
    public string PhoneCarrier;
    public string DOB;
    public string HasAppointment;
    public string AgreePolicy;
    public string ServiceName;
    public bool isOKCmdHit;
    public string ServiceType;
};
