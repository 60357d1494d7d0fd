/*
 * Pools reusable drawing objects, and exposes shared static pools of them plus a font factory.
 * ObjectsPool<T> keeps freed objects on a stack and creates new ones through GeneratePoolObject
 * until a fixed total is reached. Each object handed out passes through PreparePoolObj, which the
 * pen and brush pools use to reset state. A caller gets a PoolObject from GetPoolObject, uses
 * PoolObj, and calls Free to push it back for the next request.
 */
using System;
using System.Collections.Generic;
using Base_Lib.Settings;
using System.Drawing;
using Base_Lib.ExceptionHandling;
using Base_Lib.Styles;

namespace Base_Lib
{
    public class ObjectPools
    {
        protected static FontsFactory _fonts = new FontsFactory();
        protected static StringFormat_Pool _stringFormats = new StringFormat_Pool(10);
        public static FontsFactory Fonts { get { return _fonts; } }
        public static StringFormat_Pool StringFormats { get { return _stringFormats; } }
        protected static RectangleF_Pool _rectanglesF = new RectangleF_Pool(10);
        public static RectangleF_Pool RectanglesF { get { return _rectanglesF; } }

        #region SolidBrushes
        private static SolidBrushesPool _solidBrushes = new SolidBrushesPool(100);
        public static SolidBrushesPool SolidBrushes { get { return _solidBrushes; } }
        #endregion

        #region Pens
        /// <summary>
        /// Pens are built from clones of this black sample brush; the sample itself is never handed
        /// out.
        /// </summary>
        private static PensPool _pens = new PensPool(100, new SolidBrush(Color.Black));
        public static PensPool Pens { get { return _pens; } }
        #endregion
    }

    public abstract class ObjectsPool<T>
    {
        public class PoolObject
        {
            protected T _poolObj;
            protected ObjectsPool<T> _objectsPool;
            public PoolObject (T poolObj, ObjectsPool<T> objectsPool)
            {
                _poolObj = poolObj;
                _objectsPool = objectsPool;
            }
            public T PoolObj { get { return _poolObj; } }
            public void Free ()
            {
                _objectsPool.ReturnToPool(this);
            }
        }

        /// <summary>
        /// Counts every object ever created and is never decremented, so the cap limits total
        /// creations, not the number of objects currently out.
        /// </summary>
        private int _numOfCreatedObjects;
        private int _maxSizeOfPool;
        protected Stack<PoolObject> _poolObjects;

        public ObjectsPool(int maxSizeOfPool)
        {
            _maxSizeOfPool = maxSizeOfPool;
            // Sets the initial stack capacity only; a cap of 100 starts with 10 slots, and the
            // stack grows as objects are returned.
            _poolObjects = new Stack<PoolObject>(Math.Min(10, _maxSizeOfPool));
        }
        /// <summary>
        /// Pops a freed object if one exists; otherwise it creates one unless the cap is reached,
        /// in which case it throws. Example with a cap of 10: with ten objects out and none freed,
        /// the eleventh call throws; after one Free, the next call reuses that object.
        /// </summary>
        public PoolObject GetPoolObject()
        {
            PoolObject poolObj;
            bool isNewlyCreatedPoolObj = false;
            if (_poolObjects.Count == 0)
            {
                if (_numOfCreatedObjects == _maxSizeOfPool)
                    throw new Exception(string.Format("Pool ObjectsPool<{0}> overflow exception!", typeof (T)));
                poolObj = GeneratePoolObject();
                isNewlyCreatedPoolObj = true;
                _numOfCreatedObjects++;
            }
            else
                poolObj = _poolObjects.Pop();
            PreparePoolObj(poolObj, isNewlyCreatedPoolObj);
            return poolObj;
        }
        protected void ReturnToPool(PoolObject poolObject)
        {
            _poolObjects.Push(poolObject);
        }
        protected abstract PoolObject GeneratePoolObject();
        /// <summary>
        /// Called for both new and reused objects; the base does nothing, so a reused StringFormat
        /// comes back with the settings its last user left.
        /// </summary>
        protected virtual void PreparePoolObj (PoolObject poolObject, bool isNewlyCreatedPoolObj)
        {
        }
    }

    #region PensPool
    public class PensPool : ObjectsPool<Pen>
    {
        protected Brush _sampleBrush;
        public PensPool(int maxSizeOfPool, Brush sampleBrush) : base(maxSizeOfPool)
        {
            _sampleBrush = sampleBrush;
        }
        protected override PoolObject GeneratePoolObject()
        {
            return new PoolObject(new Pen((Brush) _sampleBrush.Clone()), this);
        }
        /// <summary>
        /// Resets style, width and colour on every hand-out, so a reused pen does not keep a
        /// previous caller's settings.
        /// </summary>
        protected override void PreparePoolObj(PoolObject poolObject, bool isNewlyCreatedPoolObj)
        {
            Pen pen = poolObject.PoolObj;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            pen.Width = 1.0f;
            pen.Color = Color.Black;
        }
    }
    #endregion

    #region SolidBrushesPool
    public class SolidBrushesPool : ObjectsPool<SolidBrush>
    {
        public SolidBrushesPool(int maxSizeOfPool) : base(maxSizeOfPool)
        {
        }
        protected override PoolObject GeneratePoolObject()
        {
            return new PoolObject(new SolidBrush(Color.Black), this);
        }

        protected override void PreparePoolObj(PoolObject poolObject, bool isNewlyCreatedPoolObj)
        {
            SolidBrush solidBrush = poolObject.PoolObj;
            solidBrush.Color = Color.Black;
        }
    }
    #endregion

    #region RectangleF_Pool
    public class RectangleF_Pool : ObjectsPool<RectangleF>
    {
        public RectangleF_Pool(int maxSizeOfPool) : base(maxSizeOfPool)
        {
        }

        /// <summary>
        /// RectangleF is a struct, so PoolObj hands out a copy; changes to it stay with the caller.
        /// </summary>
        protected override PoolObject GeneratePoolObject()
        {
            return new PoolObject(new RectangleF(), this);
        }
    }
    #endregion

    #region StringFormat_Pool
    public class StringFormat_Pool: ObjectsPool<StringFormat>
    {
        public StringFormat_Pool(int maxSizeOfPool)
            : base(maxSizeOfPool)
        {
        }

        protected override PoolObject GeneratePoolObject()
        {
            return new PoolObject(new StringFormat(), this);
        }
    }
    #endregion
}
