/*
 * Checks the HTN planner on small domains built from lambdas over a WorldState. Primitive tasks
 * read and change the ammo and enemy keys, compound tasks choose among methods, and the agent
 * fills its state from sensors. Plans are written into a caller-given string array, with size
 * counting the filled slots. The planning tests also check that the real world state is left
 * without the planned effects.
 */
using System;
using Modules.HTN;
using Xunit;

namespace Game.Tests.Htn
{
    public class HtnPlannerTests
    {
        /// <summary>
        /// Reload adds one ammo. From ammo 0 the expected plans repeat it twice (0, 1, 2), since
        /// ws.Get("ammo") &lt; 2 stops holding at 2.
        /// </summary>
        static PrimitiveTask Reload() => new PrimitiveTask("Reload", _ => true, ws => ws.Get("ammo") < 2,
            ws => ws["ammo"] += 1, ws => ws.Get("ammo") >= 2);

        /// <summary>
        /// Shoot needs the enemy flag, spends one ammo and clears the flag.
        /// </summary>
        static PrimitiveTask Shoot() => new PrimitiveTask("Shoot", ws => ws.Get<bool>("enemy"), ws => ws.Get("ammo") > 0,
            ws => { ws["ammo"] -= 1; ws.Set("enemy", false); }, ws => !ws.Get<bool>("enemy"));

        /// <summary>
        /// The root's effect sets done, and its last lambda reads done back as an int, nonzero for
        /// true.
        /// </summary>
        static CompoundTask Root(params ITask[] methods) => new CompoundTask(_ => true, _ => true,
            ws => ws.Set("done", true), ws => ws.TryGet("done", out int d) && d != 0, methods);

        [Fact]
        public void AgentReloadsUntilAmmoSufficesThenShoots()
        {
            var sensor = new BaseSensor(ws => { ws.Set("ammo", 0); ws.Set("enemy", true); });
            HTNAgent agent = new HTNAgent.Builder()
                .SetDomain(Root(new MethodTask(ws => ws.Get<bool>("enemy"), Reload(), Shoot())))
                .AddSensor(sensor).Build();
            var plan = new string[8];

            Assert.True(agent.Decide(plan, out int size));

            // Two Reloads bring ammo from 0 to 2, then one Shoot follows. Only the first size
            // slots of the 8 are read.
            Assert.Equal(new[] { "Reload", "Reload", "Shoot" }, plan[..size]);
            // Planning ran on a copy: the agent keeps what its sensor wrote, and no planned effect.
            Assert.Equal(0, agent.GetWorldState().Get("ammo"));
            // enemy was set to true and reads back as 1 through the untyped Get.
            Assert.Equal(1, agent.GetWorldState().Get("enemy"));
            Assert.False(agent.GetWorldState().Has("done"));
        }

        [Fact]
        public void CompoundTakesFirstMethodThatSucceeds()
        {
            // Never's third lambda always gives false, so the root falls through to the idle
            // method.
            var failing = new MethodTask(new PrimitiveTask("Never", _ => true, _ => false, _ => { }, _ => false));
            var idle = new MethodTask(new PrimitiveTask("Idle", _ => true, _ => true, ws => ws.Set("idle", 1), ws => ws.Has("idle")));
            var state = new WorldState();
            var plan = new string[4];

            Assert.True(Root(failing, idle).Decide(state, plan, 0, out int size));

            Assert.Equal(new[] { "Idle" }, plan[..size]);
            // Idle's effect is not written into the state passed to Decide.
            Assert.False(state.Has("idle"));
        }

        [Fact]
        public void DecideOnDomainLeavesAgentStateUntouched()
        {
            var agent = new HTNAgent(Root(new MethodTask(Reload())), new[] { new BaseSensor(ws => ws.Set("ammo", 0)) });
            var plan = new string[4];

            Assert.True(agent.Decide(Root(new MethodTask(Reload())), plan, out int size, false));

            // From ammo 0, two Reloads reach 2, hence size 2; this method has no Shoot.
            Assert.Equal(2, size);
            Assert.False(agent.GetWorldState().Has("done"));
        }

        [Fact]
        public void BuilderWithoutDomainThrows()
        {
            // Build without SetDomain must fail with exactly this InvalidOperationException
            // message.
            var error = Assert.Throws<InvalidOperationException>(() => new HTNAgent.Builder().Build());
            Assert.Equal("Domain is required.", error.Message);
        }
    }
}
