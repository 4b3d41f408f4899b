/*
 * Holds an exSprite reference and plays a named sprite animation on it through its spanim
 * component.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

    // キャラクターのスプライト
    public exSprite character;

    //============================================================
    // private関数
    //============================================================

    // スプライトアニメを再生する
    private void PlaySpriteAnim(string _name) {
        character.spanim.Play(_name);
    }
}
