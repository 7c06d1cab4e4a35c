/*
 * A queen that crosses the field and pays the BonusTable[0] bonus once when struck. Config stores
 * direction, speed and an optional score callback and starts the move at once; a hit by a hedgehog
 * or soldier silences her laugh, plays the hurt sounds, shows the bonus, reports it and destroys
 * her half a second later.
 */
using UnityEngine;
using DG.Tweening;

public class AliceQueen : BBMonoBehavior
{
    private System.Action<int> _collisionCallback;

    private int _moveDirection;

    private float _moveSpeed;

    private AliceBonusGameRoleController _roleController;

    private bool _canCollected = true;

    public AliceBonusGameRoleController RoleController {
        get {

            if (_roleController == null) {
                _roleController = GetComponentInChildren<AliceBonusGameRoleController> ();

                if (_roleController == null) {
                    _roleController = gameObject.AddComponent<AliceBonusGameRoleController> ();
                }
            }

            return _roleController;
        }
    }

    public void Config (int direction, float speed, System.Action<int> callback = null)
    {
        _moveDirection = direction;
        _moveSpeed = speed;
        _collisionCallback = callback;

        Move ();
    }

    private void Move ()
    {
        float endPos = (_moveDirection == 0) ? 400 : -400;

        // Works out to 8 / speed seconds for the 400-unit move: a speed of 2 gives 4 seconds.
        float totalTime = 800f * (1f / _moveSpeed) / 100;

        Trans.DOLocalMoveX (endPos, totalTime);

        // The laugh starts at a random moment 1 to 2 seconds into the move.
        Invoke ("PlayLaughSound", Random.Range (1f, 2f));
    }

    /// <summary>
    /// Scoring runs when the contact ends rather than when it starts.
    /// </summary>
    private void OnCollisionExit (Collision collision)
    {

        if (!_canCollected) {
            return;
        }

        if (collision.collider.tag == "bonus_game_hedgehog" || collision.collider.tag == "bonus_game_soldier") {

            Game.Instance.SFXController.Stop ("queen_laugh");
            Game.Instance.SFXController.PlayByName ("queen_hurt");
            Game.Instance.SFXController.PlayByName ("cheer_queen_hurt");

            int bonusValue = ConfigAliceBonusGame.BonusTable [0];

            RoleController.ShowBonus (bonusValue, transform.position);

            if (_collisionCallback != null) {
                _collisionCallback (bonusValue);
            }

            _canCollected = false;

            Invoke ("AutoDestory", 0.5f);
        }
    }

    private void PlayLaughSound ()
    {
        Game.Instance.SFXController.PlayByName ("queen_laugh");
    }

    private void AutoDestory ()
    {
        Destroy (gameObject);
    }
}
