/*
 * Wraps one instantiated sound prefab and its AudioSource, and drives it through a small state
 * machine that the owner advances by calling Update each frame. Init must succeed on a READY
 * object before Play. Play sets kind, volume and loop, enters PLAY or FADE_IN, and times
 * non-looping SEs by accumulated frame time. Stop fades out to Release, while Fade2BGM and
 * Fade2ENV fade the current clip out and then replay a stored next clip with a fade-in of the same
 * length. Pause stops BGM and ENV sources so they can restart later, but releases SEs outright.
 */
using UnityEngine;

// サウンドオブジェクトクラス
public class SoundObject
{
    // 定数宣言
    public enum STATE
    {
        READY,
        FADE_IN,
        PLAY,
        FADE_OUT,
        PAUSE,
        FADE2_OUT,
        NUM,
    };

    // メンバ変数
    private SoundMan.SOUND_KIND m_SoundKind;        // サウンドオブジェクト種別
    private GameObject m_Object;                    // サウンドオブジェクト
    private AudioSource m_AudioSource;              // オーディオソース    
    private STATE m_State;                          // 動作状態
    /// <summary>
    /// Saved only when the source was actually playing at pause time; unpausing restores it and
    /// resets this field to READY.
    /// </summary>
    private STATE m_PrevState;                      // ポーズ前の動作状態
    /// <summary>
    /// Current level written to the AudioSource; Stop copies it into m_VolumeMax so a fade-out
    /// starts where the sound is.
    /// </summary>
    private float m_Volume;                         // ボリューム
    /// <summary>
    /// Target of a fade-in and starting level of a fade-out.
    /// </summary>
    private float m_VolumeMax;                      // ボリューム最大値
    /// <summary>
    /// Divisor of every fade ratio; each fade state is entered only with a positive time, so it is
    /// nonzero whenever a ratio is computed.
    /// </summary>
    private float m_FadeTimeMax;                    // フェード時間最大値
    private float m_FadeTime;                       // フェードタイマ
    private bool m_OneShotFlag;                     // ワンショットフラグ
    /// <summary>
    /// Advanced only for one-shot SEs; it stays untouched for looping and BGM sounds.
    /// </summary>
    private float m_PlayTime;                       // 演奏時間
    private float m_TimeLength;                     // 時間長
    /// <summary>
    /// Target clip that ExecFade2Out plays once the fade-out reaches zero.
    /// </summary>
    private AudioClip m_Fade2Clip;                  // フェード時に演奏するクリップ
    
    // コンストラクタ
    public SoundObject()
    {
        Clear();
    }

    // クリア
    public void Clear()
    {
        // Returns every field to defaults without destroying anything; READY is the state Init
        // requires and the state the queries treat as empty.
        m_SoundKind = SoundMan.SOUND_KIND.NUM;      // サウンド種別
        m_Object = null;                            // サウンドオブジェクト
        m_AudioSource = null;                       // オーディオソース
        m_State = STATE.READY;                      // 動作状態
        m_PrevState = STATE.READY;                  // ポーズ前の動作状態
        m_Volume = 0;                               // ボリューム
        m_VolumeMax = 0;                            // ボリューム最大値
        m_FadeTime = 0;                             // フェードタイマ
        m_FadeTimeMax = 0;                          // フェードタイマ最大値
        m_OneShotFlag = false;                      // ワンショットフラグ
        m_PlayTime = 0;                             // 演奏時間
        m_TimeLength = 0;                           // 時間長
        m_Fade2Clip = null;                         // フェード時に演奏するクリップ
    }

    // 初期化
    public bool Init(GameObject obj)
    {
        // 動作状態チェック
        if (m_State != STATE.READY) {
            // Only a cleared object can be initialised, so a second Init on a live sound fails.
            return false;
        }

        // 制御オブジェクトNULLチェック
        if (obj == null) {
            return false;
        }

        // サウンドオブジェクト生成
        m_Object = (GameObject)Object.Instantiate(obj);
        if(m_Object == null) {
            return false;
        }

        // オーディオソース取得
        m_AudioSource = m_Object.GetComponent<AudioSource>();
        if(m_AudioSource == null) {
            return false;
        }
        
        return true;
    }
    
    // 破棄
    public void Release()
    {
        // サウンドオブジェクトを破棄
        Object.Destroy(m_Object);

        // 自身のクリア
        Clear();
    }

    // Stops at once like Release, but keeps the object, so Play can reuse its AudioSource.
    private void Cut()
    {
        // Stop on the source ends PlayOneShot output as well as a normal Play.
        m_AudioSource.Stop();
        // Clearing the one-shot flag and the pending clip keeps CheckSound and IsPlayCheck from
        // acting on the previous sound after the replay.
        m_OneShotFlag = false;
        m_Fade2Clip = null;
    }

    // ハンドルを取得
    public int GetHandle()
    {
        // サウンドオブジェクト取得
        if(m_Object == null) {
            // Without an object the handle is 0; otherwise Unity's instance ID serves as the
            // handle.
            return 0;
        }

        // ハンドルを作る
        return m_Object.GetInstanceID();
    }

    // 一時停止
    public void Pause(bool flg)
    {
        // 一時停止
        if(flg == true) {

            // レディ状態ならばすぐに戻る
            if(IsReady() == true) {
                // A READY object has nothing to stop.
                return;
            }

            // 種別がBGM/ENV(フェードインが途中で切れてもループ演奏できるように)
            if((m_SoundKind==SoundMan.SOUND_KIND.BGM) || (m_SoundKind==SoundMan.SOUND_KIND.ENV)) {
                if(m_AudioSource.isPlaying == true) {
                    m_PrevState = m_State;

                    // サウンドを一時停止
                    m_AudioSource.Stop();
                }
                // PAUSE has no case in Update, so the object is frozen until Pause(false).
                SetState(STATE.PAUSE);
            }

            // 種別がSEならば破棄
            if(m_SoundKind == SoundMan.SOUND_KIND.SE) {
                // SEs are not resumable, so pausing destroys them and returns this object to
                // READY.
                this.Release();
            }
        }
        // 一時停止解除
        else {
            // Unpausing does nothing unless Pause(true) set PAUSE, so released SEs and READY
            // objects are skipped.
            if(m_State != STATE.PAUSE) {
                return;
            }

            // 種別がBGMなら、ここで再開しておく(オブジェクトから制御するとどうしても遅れる)
            if((m_SoundKind==SoundMan.SOUND_KIND.BGM) || (m_SoundKind==SoundMan.SOUND_KIND.ENV)) {
                if(m_AudioSource.isPlaying == false) {
                    // サウンドを再生
                    m_AudioSource.Play();
                    // Restores the fade or play state, so a fade cut short by the pause continues
                    // from its saved timer.
                    SetState(m_PrevState);
                    m_PrevState = STATE.READY;
                }
            }
        }
    }

    // レディ状態かどうか
    public bool IsReady()
    {
        if(m_State == STATE.READY) {
            return true;
        }
        return false;
    }

    // 種別が一致するか
    public bool IsSoundKind(SoundMan.SOUND_KIND kind)
    {
        if(m_SoundKind == kind) {
            return true;
        }

        return false;
    }

    // サウンド名が一致するか
    public bool IsSoundName(string str)
    {
        // レディ状態ならばすぐに戻る
        if(IsReady() == true) {
            return false;
        }

        // サウンド名が一致
        if(m_AudioSource.clip.name != str) {
            // Only the current clip is compared; a pending fade target is not matched here.
            return false;
        }

        return true;
    }

    // 演奏中かどうか(フェードインのクリップを演奏中であれば、演奏中とみなす)
    public bool IsPlayCheck(string str, ref float time)
    {
        // レディ状態ならばすぐに戻る
        if(IsReady() == true) {
            return false;
        }

        // サウンド名が一致
        if (m_AudioSource.clip.name == str) {
            // time receives the elapsed one-shot time, which ExecPlay advances only for
            // non-looping SEs.
            time = GetPlayTime();
            return true;
        }

        // フェードでかけ替えるクリップと一致
        if(m_Fade2Clip != null) {
            // m_Fade2Clip is not cleared after the switch, so it keeps matching here until
            // Release or a cut.
            if (m_Fade2Clip.name == str) {
                time = GetPlayTime();
                return true;
            }
        }

        return false;
    }

    // 演奏時間を取得
    public float GetPlayTime()
    {
        return m_PlayTime;
    }
        
    // 演奏開始
    public bool Play(SoundMan.SOUND_KIND kind, AudioClip clip, float fadeTime, float volume, bool loop)
    {
        // 種別
        m_SoundKind = kind;

        // フェードの設定
        m_FadeTime = fadeTime;
        // Kept as the full duration for the fade-in ratio.
        m_FadeTimeMax = m_FadeTime;

        // ボリュームの設定
        m_VolumeMax = volume;
        // Volume starts at the target; with a fade, ExecFadeIn rebuilds it from zero on the next
        // frames.
        m_Volume = m_VolumeMax;

        // クリップの設定
        m_AudioSource.clip = clip;
        m_AudioSource.volume = m_Volume;
        m_AudioSource.loop = loop;

        // 動作状態変更
        SetState(STATE.PLAY);

        // フェードタイマ設定チェック
        if(m_FadeTime > 0) {
            // The source starts silent. For a one-shot SE the PlayOneShot scale of 1.0 is
            // multiplied by this source volume, so the fade-in still applies.
            m_AudioSource.volume = 0;
            SetState(STATE.FADE_IN);
        }

        // SE && !loop でワンショット
        if (kind == SoundMan.SOUND_KIND.SE && loop == false) {

            // ワンショットフラグを立てる
            m_OneShotFlag = true;

            // 演奏時間を初期化
            m_PlayTime = 0;

            // 時間長を取得
            m_TimeLength = clip.length;

            // PlayOneShotで演奏
            m_AudioSource.PlayOneShot(clip, 1.0f);
        } else {
            // サウンドを再生
            m_AudioSource.Play();
        }

        // Kind, clip and volume are replaced without any READY check, so Play can restart a sound
        // that is already live.
        return true;
    }

    // 終了
    public bool Stop(SoundMan.SOUND_KIND kind, float fadeTime)
    {
        // レディ状態ならばすぐに戻る
        if(IsReady() == true) {
            // A released object has nothing to stop.
            return false;
        }

        // 種別が異なる場合は無視
        if(IsSoundKind(kind) == false) {
            // A kind mismatch is ignored, so a BGM stop request leaves SEs playing.
            return false;
        }

        // フェードタイマ非設定ならば即停止
        if(fadeTime <= 0) {
            // A zero or negative fade time releases at once instead of fading.
            this.Release();
            return true;
        }

        // フェードの設定
        m_FadeTime = fadeTime;
        m_FadeTimeMax = m_FadeTime;
        // The fade-out starts from the current volume: at 0.3 with fadeTime 1, half a second later
        // the level is 0.15.
        m_VolumeMax = m_Volume;
            
        // 動作状態変更
        SetState(STATE.FADE_OUT);        

        return true;
    }
	
    // BGMフェード
    public bool Fade2BGM(AudioClip clip, float fadeTime, float volume)
    {
        // フェードタイマ非設定ならば即停止
        if(fadeTime <= 0) {
            // With no fade time the current sound is cut and the new clip plays as looping BGM;
            // Play with a fade time of 0 goes straight to PLAY at full volume.
            this.Cut();
            this.Play(SoundMan.SOUND_KIND.BGM, clip, fadeTime, volume, true);
            return true;
        }

        // 種別がBGMか
        if((IsReady()==false)&&(IsSoundKind(SoundMan.SOUND_KIND.BGM)==false)) {
            this.Cut();
            this.Play(SoundMan.SOUND_KIND.BGM, clip, fadeTime, volume, true);
            return true;
        }
        
        // フェードの設定
        m_FadeTime = fadeTime;
        m_FadeTimeMax = m_FadeTime;
        // ExecFade2Out scales this new volume, so the outgoing clip is heard at the new level
        // times the remaining ratio.
        m_VolumeMax = volume;
        // The switch takes the fade time twice: a 2-second call fades out for 2 seconds, then
        // fades the new clip in for 2 seconds.
        m_Fade2Clip = clip;
            
        // 動作状態変更
        SetState(STATE.FADE2_OUT);
    
        return true;
    }

    // ENVフェード
    public bool Fade2ENV(AudioClip clip, float fadeTime, float volume)
    {
        // フェードタイマ非設定ならば即停止
        if(fadeTime <= 0) {
            this.Cut();
            this.Play(SoundMan.SOUND_KIND.ENV, clip, fadeTime, volume, true);
            return true;
        }
        
        // 種別がENVか
        if ((IsReady() == false) && (IsSoundKind(SoundMan.SOUND_KIND.ENV) == false)) {
            // A live object of another kind is cut and restarted as looping ENV straight away,
            // with no fade-out.
            this.Cut();
            this.Play(SoundMan.SOUND_KIND.ENV, clip, fadeTime, volume, true);
            return true;
        }
        
        // 2重にフェードしないようにする処理
        if(m_State==STATE.FADE2_OUT) {
            // While a switch is already fading out, only the target clip changes; the running
            // timer and volume go on undisturbed.
            m_Fade2Clip = clip;
            return true;
        }
        
        // フェードの設定
        m_FadeTime = fadeTime;
        m_FadeTimeMax = m_FadeTime;
        m_VolumeMax = volume;
        m_Fade2Clip = clip;
        
        // 動作状態変更
        SetState(STATE.FADE2_OUT);
        
        return true;
    }
        
    // 更新
    public void Update()
    {
        // READY and PAUSE have no case, so empty or paused objects are not advanced.
        switch(m_State) {
        // フェードイン
        case STATE.FADE_IN:
            ExecFadeIn();
            break;

        // 演奏中
        case STATE.PLAY:
            ExecPlay();
            break;

        // フェードアウト
        case STATE.FADE_OUT:
            ExecFadeOut();
            break;

        // 次にかけ替えるクリップにフェードアウト(BGM用)
        case STATE.FADE2_OUT:
            ExecFade2Out();
            break;
        }
    }

    // 再生チェック関数
    private bool CheckSound()
    {
        // ワンショットチェック
        if(m_OneShotFlag == true) {
            // One-shots are judged by accumulated time against the clip length; true tells the
            // caller the object was released and its fields cleared.
            if(m_PlayTime >= m_TimeLength) {
                // サウンドの破棄
                this.Release();
                return true;
            }
        }
        // ループチェック
        else if(m_AudioSource.loop == false) {
            if(m_AudioSource.isPlaying == false) {
                // サウンドの破棄
                this.Release();
                return true;
            }
        }

        return false;
    }

    // フェードイン
    private void ExecFadeIn()
    {
        // 再生チェック
        if(CheckSound() == true) {
            return;
        }
        
        // フェードタイマ減算
        m_FadeTime -= Time.deltaTime;
        // Clamping at zero makes the last frame land exactly on the target volume.
        if(m_FadeTime < 0) {
            m_FadeTime = 0;
        }

        // ボリューム計算
        float ratio = (m_FadeTimeMax - m_FadeTime) / m_FadeTimeMax;
        m_Volume = m_VolumeMax * ratio;
        m_AudioSource.volume = m_Volume;

        if(m_FadeTime <= 0) {
            // Once full volume is reached, ExecPlay takes over.
            SetState(STATE.PLAY);
        }
    }
    
    // 演奏中
    private void ExecPlay()
    {
        // 演奏時間を進める
        if(m_OneShotFlag == true) {
            // Capping at the clip length guarantees that CheckSound's >= test passes on the same
            // frame.
            m_PlayTime += Time.deltaTime;
            if(m_PlayTime >= m_TimeLength) {
                m_PlayTime = m_TimeLength;
            }
        }

        // 再生チェック
        if(CheckSound() == true) {
            return;
        }
    }

    // フェードアウト
    private void ExecFadeOut()
    {
        // 再生チェック
        if(CheckSound() == true) {
            return;
        }

        // フェードタイマ減算
        m_FadeTime -= Time.deltaTime;
        if(m_FadeTime < 0) {
            m_FadeTime = 0;
        }

        // ボリューム計算
        float ratio = m_FadeTime / m_FadeTimeMax;
        m_Volume = m_VolumeMax * ratio;
        m_AudioSource.volume = m_Volume;

        // A fade-out ends by destroying the object, not by pausing it.
        if(m_FadeTime <= 0) {
            // サウンドの破棄
            this.Release();
        }
    }
    
    // 次かけ替えるクリップに向かってフェードアウト
    private void ExecFade2Out()
    {
        // 再生チェック
        if(CheckSound() == true) {
            return;
        }
        
        // フェードタイマ減算
        m_FadeTime -= Time.deltaTime;
        if(m_FadeTime < 0) {
            m_FadeTime = 0;
        }
        
        // ボリューム計算
        float ratio = m_FadeTime / m_FadeTimeMax;
        m_Volume = m_VolumeMax * ratio;
        m_AudioSource.volume = m_Volume;
        
        if(m_FadeTime <= 0) {
            // At zero the same object restarts as a looping sound of its kind on the stored clip,
            // fading in over the same duration up to m_VolumeMax.
            if(this.Play(m_SoundKind, m_Fade2Clip, m_FadeTimeMax, m_VolumeMax, true) == false) {
                // サウンドの破棄
                this.Release();
            }
        }
    }
    
    // 動作状態設定
    private void SetState(STATE state)
    {
        m_State = state;
    }

    // 種別を設定
    public void SetKind()
    {
    }
}
