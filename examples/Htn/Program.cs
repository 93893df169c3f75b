// Short example of the HTN planner (Modules.HTN): facts come from the command line,
// e.g. `--ammo 0 --enemy 1`, a sensor writes them into the world state, and the agent plans.
using System;
using Modules.HTN;

// Plans one decision from two command-line facts: flag pairs set ammo and enemy, and a sensor
// copies them into the world state as an int and a bool. Reload, shoot and idle tasks are grouped
// under a compound root, the agent decides once, and the plan steps and world state are printed.
// The exit code is 0 for a plan, 2 for none and 1 for an unknown flag.
int ammo = 0, enemy = 0;
// Arguments are read in pairs, so a trailing flag without a value is ignored.
for (int i = 0; i + 1 < args.Length; i += 2)
{
    int value = int.Parse(args[i + 1]);
    switch (args[i])
    {
        case "--ammo": ammo = value; break;
        case "--enemy": enemy = value; break;
        default: Console.Error.WriteLine($"unknown option {args[i]} (use --ammo N --enemy 0|1)"); return 1;
    }
}

var sensor = new BaseSensor(ws =>
{
    ws.Set("ammo", ammo);
    // Any nonzero value means an enemy is present.
    ws.Set("enemy", enemy != 0);
});

var reload = new PrimitiveTask("Reload", _ => true, ws => ws.Get("ammo") < 2, ws => ws["ammo"] += 1, ws => ws.Get("ammo") >= 2);
var shoot = new PrimitiveTask("Shoot", ws => ws.Get<bool>("enemy"), ws => ws.Get("ammo") > 0,
    ws => { ws["ammo"] -= 1; ws.Set("enemy", false); }, ws => !ws.Get<bool>("enemy"));
var idle = new PrimitiveTask("Idle", _ => true, _ => true, ws => ws.Set("idle", true), ws => ws.TryGet("idle", out int v) && v != 0);
var attack = new MethodTask(ws => ws.Get<bool>("enemy"), reload, shoot);
var rest = new MethodTask(idle);
var root = new CompoundTask(_ => true, _ => true, ws => ws.Set("done", true), ws => ws.TryGet("done", out int d) && d != 0, attack, rest);

HTNAgent agent = new HTNAgent.Builder().SetDomain(root).AddSensor(sensor).Build();
// Decide fills up to this buffer's length, and size says how many entries are valid.
var plan = new string[16];
bool ok = agent.Decide(plan, out int size);
Console.WriteLine($"facts: ammo={ammo} enemy={enemy}");
Console.WriteLine($"planned: {ok}, {size} step(s): {string.Join(", ", plan, 0, size)}");
Console.WriteLine($"world state: {agent.GetWorldState()}");
return ok ? 0 : 2;
