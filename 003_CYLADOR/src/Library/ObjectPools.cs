/*
 * Keeps process-wide pools of pens, solid brushes, RectangleF values and StringFormats, plus a
 * FontsFactory, all reachable through static properties of ObjectPools. Each pool derives from
 * ObjectsPool<T>, which hands out PoolObject wrappers taken from a stack of returned ones and asks
 * the subclass's GeneratePoolObject for a new one only when that stack is empty. A caller takes a
 * wrapper with GetPoolObject, uses PoolObj, and calls Free to push it back. Wrappers that are
 * never freed still count against the pool's cap, and once the cap is reached with none returned,
 * GetPoolObject throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;

using CYLADOR.Styles;

namespace CYLADOR.Library
{
    public class ObjectPools
    {
        protected static FontsFactory _fonts = new FontsFactory();

        protected static RectangleF_Pool _rectanglesF = new RectangleF_Pool(10);
        protected static StringFormat_Pool _stringFormats = new StringFormat_Pool(10);
        private static SolidBrushesPool _solidBrushes = new SolidBrushesPool(100);
        /// <summary>
        /// New pens are built on a clone of this black brush, so the sample itself is never handed
        /// to a pen.
        /// </summary>
        private static PensPool _pens = new PensPool(100, new SolidBrush(Color.Black));

        public static FontsFactory Fonts { get => _fonts; }

        public static RectangleF_Pool RectanglesF { get => _rectanglesF; }

        public static StringFormat_Pool StringFormats { get => _stringFormats; }
        public static SolidBrushesPool SolidBrushes { get => _solidBrushes;  }
        public static PensPool Pens { get => _pens; }
    }


    public abstract class ObjectsPool<T>
    {
        /// <summary>
        /// Counts wrappers ever generated, not wrappers currently out; Free does not lower it.
        /// </summary>
        private int _numOfCreatedObjects;
        private int _maxSizeOfPool;
        protected Stack<PoolObject> _poolObjects;

        public ObjectsPool(int maxSizeOfPool)
        {
            this._maxSizeOfPool = maxSizeOfPool;
            // The initial stack capacity is capped at 10, e.g. a maximum of 100 gives 10 and a
            // maximum of 5 gives 5.
            this._poolObjects = new Stack<PoolObject>(Math.Min(10, _maxSizeOfPool));
        }

        public PoolObject GetPoolObject()
        {
            PoolObject poolObject;
            // The cap is checked only when nothing is waiting on the stack, e.g. with a cap of 10
            // and all 10 created wrappers still out, the next call throws; a cap of 0 throws on
            // the first call.
            if (_poolObjects.Count == 0)
            {
                if (_numOfCreatedObjects == _maxSizeOfPool)
                    throw new Exception(string.Format("Pool ObjectsPool<{0}> overflow exception!", typeof(T)));

                poolObject = GeneratePoolObject();

                _numOfCreatedObjects++;
            }
            else
            {
                // Reuse is last-in first-out, and nothing resets the object, so a pen or brush
                // keeps whatever color or settings its last user gave it.
                poolObject = _poolObjects.Pop();
            }

            return poolObject;
        }

        /// <summary>
        /// For a value type such as RectangleF, the PoolObj getter returns a copy, so changes to
        /// the returned value never reach the pooled one.
        /// </summary>
        public class PoolObject
        {
            protected T _poolObj;
            protected ObjectsPool<T> _objectsPool;

            public PoolObject(T poolObj, ObjectsPool<T> objectsPool)
            {
                _poolObj = poolObj;
                _objectsPool = objectsPool;
            }
            public T PoolObj { get => _poolObj;  }

            /// <summary>
            /// The wrapper is pushed without any check, so freeing it twice puts it on the stack
            /// twice, and two later GetPoolObject calls can then return the same object.
            /// </summary>
            public void Free()
            {
                this._objectsPool.ReturnToPool(this);
            }

            
        }

        /// <summary>
        /// Implementations must bind the wrapper to this pool, since Free returns the wrapper to
        /// whichever pool it holds.
        /// </summary>
        protected abstract PoolObject GeneratePoolObject();

        protected void ReturnToPool(PoolObject poolObject)
        {
            _poolObjects.Push(poolObject);
        }
    }

    
    public class PensPool : ObjectsPool<Pen>
    {
        protected Brush _sampleBrush;
        public PensPool(int maxSizeOfPool, Brush sampleBrush) : base(maxSizeOfPool)
        {
            this._sampleBrush = sampleBrush;
        }

        protected override PoolObject GeneratePoolObject()
        {
            return new PoolObject(new Pen((Brush)_sampleBrush.Clone()), this);
        }
    }

    public class SolidBrushesPool : ObjectsPool<SolidBrush>
    {
        public SolidBrushesPool(int maxSizeOfPool) : base(maxSizeOfPool)
        {

        }

        protected override PoolObject GeneratePoolObject()
        {
            return  new PoolObject(new SolidBrush(Color.Black), this);
        }
    }

    public class RectangleF_Pool : ObjectsPool<RectangleF>
    {
        public RectangleF_Pool(int maxSizeOfPool) : base(maxSizeOfPool)
        {

        }
        
        protected override PoolObject GeneratePoolObject()
        {
            return new PoolObject(new RectangleF(), this);
        }
    }

    public class StringFormat_Pool : ObjectsPool<StringFormat>
    {
        public StringFormat_Pool(int maxSizeOfPool) : base(maxSizeOfPool)
        {

        }

        protected override PoolObject GeneratePoolObject()
        {   
            return new PoolObject(new StringFormat(), this);
        }
    }
}
