namespace XNASpriteLib
{
    /// <summary>
    /// A named point on a frame. Frame only declares a field of this type and reads nothing from it.
    /// </summary>
    class RegistrationPoint
    {
    }
}
