/*
 * Lists six stages in order, numbered implicitly from zero.
 */
namespace App {
    public enum Stage {
        /// <summary>
        /// Value 0, so this is the default.
        /// </summary>
        Initial,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
    }
}
