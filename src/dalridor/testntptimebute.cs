/*
 * Three enumerations of leap warning, mode and stratum values. With no explicit values, members
 * count from zero in declared order, so Alarm is 3.
 */
namespace dalridor
{
    public enum _LeapIndicator
    {
        NoWarning,
        LastMinute61,
        LastMinute59,
        Alarm
    }

    public enum _Mode
    {
        SymmetricActive,
        SymmetricPassive,
        Client,
        Server,
        Broadcast,
        Unknown
    }

    public enum _Stratum
    {
        Unspecified,
        PrimaryReference,
        SecondaryReference,
        Reserved
    }
}
