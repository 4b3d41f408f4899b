/*
 * Emits a particle burst from the assigned emitter whenever ShowEffect is called.
 */
using UnityEngine;

public class SpAnimEventHandle : MonoBehaviour {

    public ParticleEmitter fx;

    // SpAnimから指定された秒数後に呼ばれる関数
    void ShowEffect()
    {
        fx.Emit();
    }
}
