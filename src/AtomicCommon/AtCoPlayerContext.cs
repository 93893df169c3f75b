using Atomic.Contexts;

namespace AtomicCommon
{
	/// <summary>
	/// Класс контекста.
	/// </summary>
	public class AtCoPlayerContext : SceneContext, IAtCoPlayerContext
	{
	}
}
