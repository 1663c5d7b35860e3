/*
 * Delegate taking a Resource and returning an IEnumerator, a coroutine's shape.
 */
using System.Collections;

public delegate IEnumerator CallBackHandler(Resource r);
