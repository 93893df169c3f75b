/*
 * Keeps inactive clones of one prefab on a stack under the container. Rent pops a clone, or
 * instantiates a new one when the stack is empty, and activates it. Return deactivates the clone
 * and pushes it back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Pool of clones of one prefab, kept under a container.
    /// </summary>
    public class YuCoTransformPool : IYuCoTransformPool
    {
        private readonly Transform _prefab;
        private readonly Transform _container;
        private readonly Stack<Transform> _free = new Stack<Transform>();

        public YuCoTransformPool(Transform prefab, Transform container)
        {
            _prefab = prefab;
            _container = container;
        }

        /// <summary>
        /// Pre-creates size clones through Return so that they start inactive. A size of zero or
        /// less creates none.
        /// </summary>
        public void Init(int size)
        {
            for (int i = 0; i < size; i++)
            {
                Return(Object.Instantiate(_prefab, _container));
            }
        }

        public Transform Rent()
        {
            var instance = _free.Count > 0 ? _free.Pop() : Object.Instantiate(_prefab, _container);
            instance.gameObject.SetActive(true);
            return instance;
        }

        /// <summary>
        /// There is no check for duplicates: returning one instance twice lets two Rent calls hand
        /// out the same object.
        /// </summary>
        public void Return(Transform instance)
        {
            instance.gameObject.SetActive(false);
            _free.Push(instance);
        }
    }
}
