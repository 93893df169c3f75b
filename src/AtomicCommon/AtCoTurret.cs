/*
 * Exposes YuCoTurret under an AtomicCommon name without adding members.
 */
using YusamCommon;

namespace AtomicCommon
{
    public class AtCoTurret : YuCoTurret
    {
    }
}
