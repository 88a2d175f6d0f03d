/*
 * Wraps one face's material so that a texture named from Resources/Images can be set on, or
 * cleared from, its _DecalTex property, remembering the last name set.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Learn {
    public class CubeFace {
        private readonly Material _material;
        private string _textureName;

        public CubeFace(GameObject face) {
            _material = GetMaterial(face);
        }

        public string CurrentTexture {
            get { return _textureName; }
        }

        private Material GetMaterial(GameObject face) {
            var tmpRenderer = face.GetComponent<MeshRenderer>();
            // A face without a MeshRenderer gets a null material.
            var tmpRes = tmpRenderer == null ? null : tmpRenderer.material;
            return tmpRes;
        }

        public void SetTexture(string textureName) {
            var tempTexture2D = Resources.Load("Images/" + textureName) as Texture2D;
            _material.SetTexture("_DecalTex", tempTexture2D);
            // The name is recorded even when the load finds no texture.
            _textureName = textureName;
        }

        public void ClearTexture() {
            _material.SetTexture("_DecalTex", new Texture());
            _textureName = string.Empty;
        }
    }
}
