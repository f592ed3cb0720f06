/*
 * Keeps a stack of game states in which only the top state is updated and drawn each frame, and is
 * popped once it reports Finished. Pushing, popping, replacing and returning to the menu can put a
 * transition state above the real target, built from TransitionType and TransitionTime, so the
 * transition runs first. After a push, pop or replace, the new top's phone input mode and
 * orientation are copied into the shared input object and the graphics settings. A state's content
 * is loaded the first time it is pushed, and Awakened is called on each push and again on whatever
 * is on top after a pop.
 */
using System.Collections.Generic ;
using GauntletFramework.StateManagment.Menu.Menus ;
using GauntletFramework.StateManagment.Transition ;
using Microsoft.Xna.Framework ;
using Microsoft.Xna.Framework.Graphics ;
using Microsoft.Xna.Framework.Input ;
using Microsoft.Xna.Framework.Content ;

namespace GauntletFramework.StateManagment
{
    public class StateStack : DrawableGameComponent
    {
        public TransitionType TransitionType ;
        /// <summary>
        /// Only the top state gets Update and Draw; a transition pushed above a state stays on top
        /// until it finishes and is popped.
        /// </summary>
        protected Stack < State > States ;
        /// <summary>
        /// Handed to each transition that CreateTransition builds, so a change affects only
        /// transitions created afterwards.
        /// </summary>
        public float TransitionTime = 0.333f ;
        public StateStack ( )
            : base ( StaticGame.Game )
        {
            States = new Stack < State > ( ) ;
        }
        public int Count
        {
            get
            {
                return States.Count ;
            }
        }
        /// <summary>
        /// Content is loaded only on a state's first push, and Awakened is called before the push,
        /// while the previous state is still on top.
        /// </summary>
        private void push(State State)
        {
            if (!State.ContentLoaded)
            {
                State.LoadContent();
            }

            State.Awakened();
            States.Push(State);
        }
        /// <summary>
        /// Nothing is unloaded or woken here; each caller decides what the new top is told.
        /// </summary>
        private State pop()
        {
            return States.Pop();
        }
        public void PushState(State State)
        {
            Transition.TransitionState TransitionState = null;
            // A transition needs a state to start from, so a state pushed onto an empty stack
            // never gets one.
            if (State.StartTransition && States.Count >= 1)
            {
                var Start = States.Peek();
                var End = State;
                TransitionState = CreateTransition();
                TransitionState.AssignStates(Start, End);
            }

            // The target goes in first and the transition above it, so the transition runs first;
            // when it reports Finished, Update pops it and the target is on top.
            push(State);
            if (TransitionState != null)
            {
                push(TransitionState);
            }

            // The top is the transition when one was pushed, so the input mode and orientation
            // come from it, not from the target.
            StaticGame.BasicInput.PhoneInputState = PeekState().DefaultPhoneInputState;

            var Orientation = PeekState().GameOrientation;
            // Horizontal sets an 800x480 back buffer with both landscape sides, Vertical sets
            // 480x800 portrait, and Both only widens the allowed orientations and keeps the buffer
            // size; any other value leaves the graphics unchanged.
            if (Orientation == GameOrientation.Horizontal)
            {
                var Graphs = StaticGame.Game.graphics;
                Graphs.PreferredBackBufferWidth = 800;
                Graphs.PreferredBackBufferHeight = 480;
                Graphs.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                Graphs.ApplyChanges();
            }
            else if (Orientation == GameOrientation.Vertical)
            {
                var Graphs = StaticGame.Game.graphics;
                Graphs.PreferredBackBufferWidth = 480;
                Graphs.PreferredBackBufferHeight = 800;
                Graphs.SupportedOrientations = DisplayOrientation.Portrait;
                Graphs.ApplyChanges();
            }
            else if (Orientation == GameOrientation.Both)
            {
                var Graphs = StaticGame.Game.graphics;
                Graphs.SupportedOrientations = DisplayOrientation.Portrait | DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                Graphs.ApplyChanges();
            }
        }
        public State PopState(int? PopCount = 1)
        {        
            // PopCount is clamped to 1..Count, so PopState(0) still removes one state and
            // PopState(5) on three states removes all three; a null count removes one, because
            // comparisons with null are false and the loop never runs.
            if (PopCount < 1 && PopCount != null)
                PopCount = 1;
            if (PopCount > States.Count && PopCount != null)
                PopCount = States.Count;

            // An empty stack makes this pop throw. Only this first popped state is returned and
            // checked for EndTransition; the extra states below it are dropped without being
            // consulted.
            var PopState = pop();
            for (int i = 1; i < PopCount; i++)
            {
                pop();
            }

            // The transition is pushed directly, bypassing push, so no content is loaded for it
            // and it is woken only by the Awakened call further down.
            if (PopState.EndTransition && States.Count >= 1)
            {
                var Start = PopState;
                var End = States.Peek();
                
                var TransitionState = CreateTransition();
                TransitionState.AssignStates(Start, End);
                States.Push(TransitionState);
            }

            // When the last state has been popped there is nothing to read, so input and graphics
            // keep the removed state's settings.
            if (States.Count > 0)
            {
                StaticGame.BasicInput.PhoneInputState = PeekState().DefaultPhoneInputState;

                var Orientation = PeekState().GameOrientation;
                if (Orientation == GameOrientation.Horizontal)
                {
                    var Graphs = StaticGame.Game.graphics;
                    Graphs.PreferredBackBufferWidth = 800;
                    Graphs.PreferredBackBufferHeight = 480;
                    Graphs.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                    Graphs.ApplyChanges();
                }
                else if (Orientation == GameOrientation.Vertical)
                {
                    var Graphs = StaticGame.Game.graphics;
                    Graphs.PreferredBackBufferWidth = 480;
                    Graphs.PreferredBackBufferHeight = 800;
                    Graphs.SupportedOrientations = DisplayOrientation.Portrait;
                    Graphs.ApplyChanges();
                }
                else if (Orientation == GameOrientation.Both)
                {
                    var Graphs = StaticGame.Game.graphics;
                    Graphs.SupportedOrientations = DisplayOrientation.Portrait | DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                    Graphs.ApplyChanges();
                }


                // Wakes whatever is now on top, which is the transition when one was pushed above
                // the uncovered state.
                States.Peek().Awakened();
            }

            return PopState;
        }

        public State PeekState()
        {
            return States.Peek();
        }

        public void ReplaceTopState(State State)
        {
            var StateToBeRemoved = pop();

            push(State);

            // Unlike PushState, a transition is added when either side asks for one, through the
            // old state's EndTransition or the new state's StartTransition. The stack must not be
            // empty, or the first pop throws.
            if (StateToBeRemoved.EndTransition || State.StartTransition)
            {
                var Start = StateToBeRemoved;
                var End = State;
                var TransitionState = CreateTransition();
                TransitionState.AssignStates(Start, End);
                push(TransitionState);
            }

            StaticGame.BasicInput.PhoneInputState = PeekState().DefaultPhoneInputState;

            var Orientation = PeekState().GameOrientation;
            if (Orientation == GameOrientation.Horizontal)
            {
                var Graphs = StaticGame.Game.graphics;
                Graphs.PreferredBackBufferWidth = 800;
                Graphs.PreferredBackBufferHeight = 480;
                Graphs.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                Graphs.ApplyChanges();
            }
            else if (Orientation == GameOrientation.Vertical)
            {
                var Graphs = StaticGame.Game.graphics;
                Graphs.PreferredBackBufferWidth = 480;
                Graphs.PreferredBackBufferHeight = 800;
                Graphs.SupportedOrientations = DisplayOrientation.Portrait;
                Graphs.ApplyChanges();
            }
            else if (Orientation == GameOrientation.Both)
            {
                var Graphs = StaticGame.Game.graphics;
                Graphs.SupportedOrientations = DisplayOrientation.Portrait | DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                Graphs.ApplyChanges();
            }
        }

        public void BackToMenu()
        {
            var CurrentState = States.Peek();
            // Pops down to the nearest MainMenu without waking it or updating input and
            // orientation. A MainMenu must be on the stack; without one the stack empties and Peek
            // throws. If the top already is a MainMenu, nothing is popped and the transition, if
            // any, runs from the menu to itself.
            while (States.Peek() is MainMenu == false && States.Count > 0)
                pop();

            var Start = CurrentState;
            var End = States.Peek();
            Transition.TransitionState TransitionState = null;
            if (Start.EndTransition)
            {
                TransitionState = CreateTransition();
                TransitionState.AssignStates(Start, End);
            }

            if (TransitionState != null)
            {
                push(TransitionState);
            }
        }
        private Transition.TransitionState CreateTransition()
        {
            // Slide and FadeBlack map to their own classes, and any other TransitionType falls
            // back to the black fade.
            switch (this.TransitionType)
            {
                case TransitionType.Slide:
                    return new SlideTransitionState(TransitionTime);
                case TransitionType.FadeBlack:
                    return new FadeBlackTransitionState(TransitionTime);

                default:
                    return new FadeBlackTransitionState(TransitionTime);
            }
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (Count <= 0)
                return;

            var State = States.Peek();
            // Update runs before the Finished check, so a state that finishes in this frame is
            // popped at once with the default count of one, which may push an end transition in
            // turn.
            State.Update(gameTime);
            if (State.Finished)
            {
                PopState();
            }
        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            if (Count <= 0)
                return;

            var State = States.Peek();
            // Only the top state is drawn; states beneath it are not drawn at all.
            State.Draw(gameTime);
        }
    }
}
