/*
 * Declares an empty internal class that only imports the Spine namespace.
 */
using Spine;

internal class spineEventCallback { }
