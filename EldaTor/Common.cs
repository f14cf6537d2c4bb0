// 生成的实体类引用了 EldaTor.Common 命名空间，但未使用其中任何内容。
namespace EldaTor.Common
{
}
