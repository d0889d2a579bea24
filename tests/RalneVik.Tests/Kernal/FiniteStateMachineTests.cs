/*
 * Builds a state machine of three LogScreen states that share one log. Title moves to InGame on
 * StateComplete and to Pause on Back, and the machine starts in Title. SendEvent only queues an
 * event; ProcessEventQueue unloads the current state and then loads and initializes the target,
 * and Update forwards HandleInput and then Update to the current state. A new ContentPoolManager
 * is created for each test so the game-screen pool starts empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.ExtendedFramework.Components.Databases.Teams;
using RalneVik.Kernal.Components.FSM;
using RalneVik.Kernal.Enums;
using RalneVik.Memory.Enums;
using RalneVik.Memory.Managers;
using Xunit;

namespace RalneVik.Tests.Kernal
{
    public class FiniteStateMachineTests
    {
        readonly List<string> _log = new List<string>();
        readonly FiniteStateMachine _fsm = new FiniteStateMachine();

        public FiniteStateMachineTests()
        {
            new ContentPoolManager(new GameServiceContainer());
            _fsm.AddState("Title", new LogScreen("Title", _log));
            _fsm.AddState("InGame", new LogScreen("InGame", _log));
            _fsm.AddState("Pause", new LogScreen("Pause", _log));
            _fsm.AddTransition("Title", "InGame", FSMEvent.Event_StateComplete);
            _fsm.AddTransition("Title", "Pause", FSMEvent.Event_Back);
            // SetState logs nothing: the first logged call after an event is Title.UnloadContent.
            _fsm.SetState("Title");
        }

        [Fact]
        public void EventMovesToItsStateUnloadingFreeingTheGameScreenPoolThenLoadingAndInitializing()
        {
            // Content the old state held in the pool is gone once the new state loads.
            TeamDataList before = ContentPoolManager.GetContentManager(CONTENT_POOLS.GAME_SCREEN).Load<TeamDataList>("Content/Data/Databases/teams");
            _fsm.SendEvent(FSMEvent.Event_StateComplete);
            // Peek reports true with one event queued. With two queued (next test) it reports
            // false.
            Assert.True(_fsm.PeekEventQueue());
            _fsm.ProcessEventQueue();

            Assert.Equal("InGame", _fsm.pCurrentStateName);
            Assert.Equal(new[] { "Title.UnloadContent", "InGame.LoadContent", "InGame.Initialize" }, _log);
            // Loading the same asset after the switch returns a different object, so the pool was
            // unloaded with the old state.
            Assert.NotSame(before, ContentPoolManager.GetContentManager(CONTENT_POOLS.GAME_SCREEN).Load<TeamDataList>("Content/Data/Databases/teams"));

            _log.Clear();
            _fsm.Update(new GameTime());
            Assert.Equal(new[] { "InGame.HandleInput", "InGame.Update" }, _log);
        }

        [Fact]
        public void FirstQueuedEventWinsAndTheRestAreDropped()
        {
            _fsm.SendEvent(FSMEvent.Event_Back);
            _fsm.SendEvent(FSMEvent.Event_StateComplete);
            Assert.False(_fsm.PeekEventQueue());
            // Back was queued first, so the machine goes to Pause. The second event is dropped,
            // and processing again leaves the state unchanged.
            _fsm.ProcessEventQueue();
            Assert.Equal("Pause", _fsm.pCurrentStateName);

            _fsm.ProcessEventQueue();
            Assert.Equal("Pause", _fsm.pCurrentStateName);
        }

        [Fact]
        public void RemovedTransitionNoLongerFiresWhileAnotherFromTheSameStateStillDoes()
        {
            _fsm.RemoveTransition("Title", "InGame");
            Assert.False(_fsm.GetCurrentState().HasTransition(FSMEvent.Event_StateComplete));
            // An event with no transition throws once and leaves the queue empty for the next one.
            _fsm.SendEvent(FSMEvent.Event_StateComplete);
            // Processing the event with no transition throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => _fsm.ProcessEventQueue());

            _fsm.SendEvent(FSMEvent.Event_Back);
            _fsm.ProcessEventQueue();
            Assert.Equal("Pause", _fsm.pCurrentStateName);
        }

        [Fact]
        public void UnknownStatesAreErrors()
        {
            // A missing source or target state throws ArgumentException, and so does a repeated
            // state name. Event_Invalid is outside the accepted event range.
            Assert.Throws<ArgumentException>(() => _fsm.AddTransition("Title", "Credits", FSMEvent.Event_NIS1));
            Assert.Throws<ArgumentException>(() => _fsm.AddTransition("Credits", "Title", FSMEvent.Event_NIS1));
            Assert.Throws<ArgumentException>(() => _fsm.RemoveTransition("Credits", "Title"));
            Assert.Throws<ArgumentException>(() => _fsm.RemoveTransition("Title", "Credits"));
            Assert.Throws<ArgumentException>(() => _fsm.AddState("Title", new LogScreen("Again", _log)));
            Assert.Throws<ArgumentOutOfRangeException>(() => _fsm.AddTransition("Title", "InGame", FSMEvent.Event_Invalid));

            // An unknown state leaves no current state: calls do nothing, GetCurrentState throws.
            _fsm.SetState("Credits");
            _fsm.Update(new GameTime());
            Assert.Empty(_log);
            Assert.Throws<KeyNotFoundException>(() => _fsm.GetCurrentState());
        }
    }
}
