namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
}
