// The namespace cDataboundDevice.h.cs imports; the histogram form uses nothing from it.
namespace UniControl.NET
{
}
