// Stand-in for the Unity engine: its player loop (Engine, for the start and the tests), time, input,
// log and application calls. Only what the game's scripts and the start use.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string methodName;
            public double dueTime;
        }

        internal static readonly List<Call> invokes = new List<Call>();

        private static double time;

        // The time a new Invoke counts from: an invoked method's due time while it runs.
        private static double scheduleTime;

        internal static void Schedule(MonoBehaviour target, string methodName, float delay)
        {
            invokes.Add(new Call { target = target, methodName = methodName, dueTime = scheduleTime + delay });
        }

        // One frame of seconds game time: pending Start, Update, then every Invoke due, in time order.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            time += seconds;
            scheduleTime = time;
            var behaviours = new List<MonoBehaviour>();
            foreach (var go in GameObject.all.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (var component in go.components)
                    {
                        if (component is MonoBehaviour behaviour)
                        {
                            behaviours.Add(behaviour);
                        }
                    }
                }
            }
            foreach (var behaviour in behaviours.FindAll(b => !b.isStarted))
            {
                behaviour.isStarted = true;
                behaviour.SendMessage("Start");
            }
            foreach (var behaviour in behaviours.FindAll(b => b.gameObject.activeInHierarchy))
            {
                behaviour.SendMessage("Update");
            }
            while (true)
            {
                // The microsecond allows for the rounding of float frame times.
                Call next = null;
                foreach (var call in invokes)
                {
                    if (call.dueTime <= time + 1e-6 && (next == null || call.dueTime < next.dueTime))
                    {
                        next = call;
                    }
                }
                if (next == null)
                {
                    break;
                }
                invokes.Remove(next);
                scheduleTime = next.dueTime;
                next.target.SendMessage(next.methodName);
            }
            scheduleTime = time;
        }

        // The mouse drags over target by (dx, dy): its scripts get OnMouseDrag and read the axes.
        public static void Drag(GameObject target, float dx, float dy)
        {
            Input.mouseX = dx;
            Input.mouseY = dy;
            foreach (var component in target.components.ToArray())
            {
                (component as MonoBehaviour)?.SendMessage("OnMouseDrag");
            }
            Input.mouseX = Input.mouseY = 0;
        }

        // Destroys every GameObject but those kept by DontDestroyOnLoad, drops their invokes and
        // resets the time, so that a new scene can be built.
        public static void Unload()
        {
            foreach (var go in GameObject.all.FindAll(go => !go.keepOnUnload))
            {
                GameObject.all.Remove(go);
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            invokes.RemoveAll(call => call.target.destroyed);
            time = scheduleTime = 0;
            Time.deltaTime = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static float mouseX;
        internal static float mouseY;

        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        // Read from the machine's network; the start or a test may set it, as the phone's network changes.
        public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static event Action quitting;

        // Opens nothing here: writes the address.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    // GameManager.cs imports this namespace and uses nothing in it.
    public class SceneManager
    {
    }
}
