public enum LoggingState
{
    Loading,
    DoDeviceLoggin,
    DoFacebookLoggin,
    TryFacebookLoggin
}
