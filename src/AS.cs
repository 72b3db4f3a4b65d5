/*
 * Groups shared types: a connection state, a worker contract, a result-returning handler delegate
 * and fixed numeric limits.
 */
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;

namespace App {
        public enum ConnectionState
        {
            /// <summary>
            /// Zero makes Disconnected the default of any unset ConnectionState.
            /// </summary>
            Disconnected = 0, 
            Connected = 1
        }

        public interface IWorker2
        {
            void Start();
            void Stop();
            void Reset();
        }

        /// <summary>
        /// Unlike EventHandler, it returns an object to its invoker.
        /// </summary>
        public delegate object ChangeHandler(object sender, FlashCallArgs e);

        public static class Limits
        {
            /// <summary>
            /// Const values are compiled into callers, so changes need dependent code rebuilt.
            /// </summary>
            public const int LimitAlpha = 272;
            public const int LimitBeta = 340;
            public const int LimitGamma = 269;
            public const int LimitDelta = 279;
            public const int LimitEpsilon = 159;
        }
}
