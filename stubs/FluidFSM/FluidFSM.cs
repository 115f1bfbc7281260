// Stand-in for Fluid FSM (CleverCrow.Fluid.FSMs), a working replacement: named states with
// Enter/Update/Exit callbacks, transitions by state name or by a registered event name, Tick and
// IsInState. An unknown state or event name leaves the machine where it is.
using System;
using System.Collections.Generic;

namespace CleverCrow.Fluid.FSMs
{
    /// <summary>The action handed to a state's callbacks. Execute is a hook the game may call; the
    /// actions this FSM hands out do nothing on Execute.</summary>
    public interface IAction
    {
        void Execute();
    }

    public interface IFsm
    {
        void Tick();
        void Transition(string name);
        void SendEvent(string eventName);
        bool IsInState(string stateName);
    }

    public static class FSM
    {
        public static FsmBuilder Create() => new FsmBuilder();
    }

    public class FsmBuilder
    {
        readonly Fsm fsm = new Fsm();
        string initial;

        // No state callback reads the context, so it is not kept.
        public FsmBuilder SetContext(object context) => this;

        public FsmBuilder AddState(string name, Action<StateBuilder> build)
        {
            if (fsm.states.ContainsKey(name)) throw new ArgumentException("State already added: " + name);
            var state = new StateBuilder(name);
            build?.Invoke(state);
            fsm.states.Add(name, state);
            if (initial == null) initial = name;
            return this;
        }

        public FsmBuilder SetInitialState(string name)
        {
            initial = name;
            return this;
        }

        /// <summary>Registers a transition, valid from any state: the event name, then the state it leads to.</summary>
        public FsmBuilder AddTransition(string eventName, string targetState)
        {
            fsm.transitions[eventName] = targetState;
            return this;
        }

        /// <summary>Enters the initial state (the first added unless SetInitialState named another).</summary>
        public IFsm Start()
        {
            if (initial != null)
            {
                if (!fsm.states.TryGetValue(initial, out StateBuilder state)) throw new ArgumentException("Unknown initial state: " + initial);
                fsm.ChangeState(state);
            }
            return fsm;
        }
    }

    public class StateBuilder
    {
        internal readonly string name;
        internal readonly IAction action = new StateAction();
        internal Action<IAction> enter, update, exit;

        internal StateBuilder(string name) { this.name = name; }

        public StateBuilder Enter(Action<IAction> callback)
        {
            enter += callback;
            return this;
        }

        public StateBuilder Update(Action<IAction> callback)
        {
            update += callback;
            return this;
        }

        public StateBuilder Exit(Action<IAction> callback)
        {
            exit += callback;
            return this;
        }
    }

    class StateAction : IAction
    {
        public void Execute() { }
    }

    class Fsm : IFsm
    {
        internal readonly Dictionary<string, StateBuilder> states = new Dictionary<string, StateBuilder>();
        internal readonly Dictionary<string, string> transitions = new Dictionary<string, string>();
        StateBuilder current;

        public void Tick()
        {
            StateBuilder state = current;
            state?.update?.Invoke(state.action);
        }

        // A state name goes straight to that state (leaving and re-entering it if it is the
        // current one); otherwise a transition registered under the name is followed.
        public void Transition(string name)
        {
            if (name != null && states.TryGetValue(name, out StateBuilder state)) ChangeState(state);
            else SendEvent(name);
        }

        public void SendEvent(string eventName)
        {
            if (eventName != null && transitions.TryGetValue(eventName, out string target) && states.TryGetValue(target, out StateBuilder state))
                ChangeState(state);
        }

        public bool IsInState(string stateName) => current != null && current.name == stateName;

        internal void ChangeState(StateBuilder next)
        {
            StateBuilder previous = current;
            previous?.exit?.Invoke(previous.action);
            current = next;
            next.enter?.Invoke(next.action);
        }
    }
}
