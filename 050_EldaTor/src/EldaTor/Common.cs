// EldaTor.Common is imported by the generated models but nothing is used from it.
namespace EldaTor.Common
{
}
