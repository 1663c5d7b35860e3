/*
 * Caches values built by a creator function by key, so that reads need no lock. Get reads the
 * current dictionary without locking and calls AddValue on a miss. AddValue builds a value, then
 * under the lock swaps in a copy of the dictionary with that value added, so a dictionary that
 * readers already hold is never changed.
 */
namespace Newtonsoft.Json.Utilities
{
    using System;
    using System.Collections.Generic;

    internal class ThreadSafeStore<TKey, TValue>
    {
        /// <summary>
        /// Starts null and is created on the first add; after that it is only ever replaced, never
        /// changed in place.
        /// </summary>
        private Dictionary<TKey, TValue> _store;
        private readonly Func<TKey, TValue> _creator;
        private readonly object _lock = new object();

        public ThreadSafeStore(Func<TKey, TValue> creator)
        {
            if (creator == null)
            {
                throw new ArgumentNullException("creator");
            }
            this._creator = creator;
        }

        public TValue Get(TKey key)
        {
            if (this._store == null)
            {
                return this.AddValue(key);
            }
            TValue local;
            if (!this._store.TryGetValue(key, out local))
            {
                return this.AddValue(key);
            }
            return local;
        }

        private TValue AddValue(TKey key)
        {
            // The creator runs outside the lock, so two threads that miss the same key can each
            // build a value; whichever adds its value first is kept and returned to both.
            TValue local = this._creator(key);
            lock (this._lock)
            {
                if (this._store == null)
                {
                    this._store = new Dictionary<TKey, TValue>();
                    this._store[key] = local;
                }
                else
                {
                    TValue local2;
                    if (this._store.TryGetValue(key, out local2))
                    {
                        return local2;
                    }
                    // Copy-on-write: each add costs a full copy, which keeps lock-free readers on
                    // a dictionary that does not change.
                    Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>(this._store);
                    dictionary[key] = local;
                    this._store = dictionary;
                }
                return local;
            }
        }
    }
}
