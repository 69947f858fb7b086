/*
 * Reuses objects by keeping returned ones on a stack and calling the supplied factory only when
 * that stack is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dortanor.Aid
{
    public class DortanorEasyPool<T>
    {
        private Func<T> creatFunc;
        private Stack<T> list = new Stack<T>();

        public DortanorEasyPool(Func<T> creatFunc)
        {
            this.creatFunc = creatFunc;
        }

        public Stack<T> Data
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        /// The item returned most recently comes out first.
        /// </summary>
        public T ShowItem()
        {
            T t;
            if (list.Count > 0)
            {
                t = list.Pop();
            }
            else
            {
                t = creatFunc();
            }

            return t;
        }


        /// <summary>
        /// Pushed as is; this item becomes the next one handed out.
        /// </summary>
        public void HideItem(T t)
        {
            list.Push(t);
        }

    }

}
