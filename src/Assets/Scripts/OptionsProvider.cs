/*
 * Keeps the player's progress and analytics group in the base class's key-value storage: one flag
 * per shape, integer promotion values keyed by name, and the A/B group flag. Each getter passes
 * GetValueOrDefault a default of false or 0, which is used when the key has no value.
 */
using Assets.FenvilorLib.Unity3D.LocalStorage;
using UnityEngine;

namespace Assets.Scripts
{
    public class OptionsProvider : OptionsProviderBase
    {
        private const string PromoPrefix = "PromotionInt";

        // Тут добавляешь названия для свойств и ключей
        // Если тебе нужен примитивный тип то добавляй его по аналогии

        private const string MethodPrefix = "Method";
        private const string CircleName = "circle";
        private const string SquareName = "square";
        private const string RhombusName = "rhombus";
        private const string OvalName = "oval";
        /// <summary>
        /// The stored key is "rectang", not the word "rectangle" used by the other shape code.
        /// Changing it would lose access to values already saved under this key.
        /// </summary>
        private const string RectangleName = "rectang";
        private const string TriangleName = "triangle";


        public bool Circle
        {
            get { return (bool) GetValueOrDefault(CircleName, false); }
            set { Save(CircleName, value); }
        }

        public bool Square
        {
            get { return (bool)GetValueOrDefault(SquareName, false); }
            set { Save(SquareName, value); }
        }

        public bool Rhombus
        {
            get { return (bool)GetValueOrDefault(RhombusName, false); }
            set { Save(RhombusName, value); }
        }

        public bool Oval
        {
            get { return (bool)GetValueOrDefault(OvalName, false); }
            set { Save(OvalName, value); }
        }

        public bool Rectangle
        {
            get { return (bool)GetValueOrDefault(RectangleName, false); }
            set { Save(RectangleName, value); }
        }

        public bool Triangle
        {
            get { return (bool)GetValueOrDefault(TriangleName, false); }
            set { Save(TriangleName, value); }
        }

        /// <summary>
        /// Reads the integer stored under PromoPrefix + name and logs that key first. For example,
        /// name "x" reads key "PromotionIntx" and returns 0 when nothing is stored.
        /// </summary>
        public int IsPromo(string name)
        {
            Debug.Log(PromoPrefix + name);
            return (int) GetValueOrDefault(PromoPrefix + name, 0);
        }
        
        public void SavePromo(string name, int value)
        {
            Save(PromoPrefix + name, value);
        }

        public bool GetMethodPromo()
        {
            return (bool) GetValueOrDefault(MethodPrefix, false);
        }

        /// <summary>
        /// Application calls this on the first launch; true means group B.
        /// </summary>
        public void MethodPromo(bool methodB)
        {
            Save(MethodPrefix, methodB);
        }
    }
}
