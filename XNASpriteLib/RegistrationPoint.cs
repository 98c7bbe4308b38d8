namespace XNASpriteLib
{
    /// <summary>
    /// A registration point of a frame. Frame only declares a field of this type and reads nothing
    /// from it, so it holds nothing yet.
    /// </summary>
    class RegistrationPoint
    {
    }
}
