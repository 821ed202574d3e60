// Stand-in for the game engine (UnityEngine): animation. Clips and controllers are engine art and
// are not written, so an Animator only keeps the state it was last told to play (a blank state,
// one second long) and its speed; a legacy Animation has no clips to play.
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        string stateName = string.Empty;

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; }

        public void Play(string stateName) { this.stateName = stateName; }

        /// <summary>No pose to blend: the new state is current at once.</summary>
        public void CrossFade(string stateName, float transitionDuration) { this.stateName = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(stateName, speed); }

        /// <summary>The CRC-32 of the name, the same number for the same name on every run.</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;

        internal AnimatorStateInfo(string name, float speed)
        {
            this.name = name;
            this.speed = speed;
        }

        /// <summary>The state's name, alone or after its layer ("Base Layer.Idle").</summary>
        public bool IsName(string name)
        {
            return !string.IsNullOrEmpty(this.name) && (name == this.name || name == "Base Layer." + this.name);
        }

        /// <summary>A state without a clip lasts one second.</summary>
        public float length { get { return 1f; } }

        public float speed { get; }

        public bool loop { get { return false; } }
    }

    /// <summary>Scripts on the states of a controller; a blank controller has no states to enter or leave.</summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode { get; set; }

        /// <summary>Plays the default clip: there is none, so nothing plays.</summary>
        public bool Play() { return false; }

        public void Stop() { }
    }

    public enum WrapMode
    {
        Clamp = 1,
        Loop = 2,
    }

    /// <summary>A straight curve between two keys (the game makes only such), flat beyond them.</summary>
    public class AnimationCurve
    {
        readonly float startTime, startValue, endTime, endValue;

        AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            startTime = timeStart;
            startValue = valueStart;
            endTime = timeEnd;
            endValue = valueEnd;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd);
        }

        public float Evaluate(float time)
        {
            if (endTime == startTime) return time < startTime ? startValue : endValue;
            return Mathf.Lerp(startValue, endValue, (time - startTime) / (endTime - startTime));
        }
    }
}
