/*
 * A card soldier that walks along its track and pays out once when struck. The generator calls
 * Config with its level and score callback, then Move; the first hit by a hedgehog, soldier or
 * queen shows the bonus through RoleController and reports it to the callback.
 */
using UnityEngine;
using DG.Tweening;

public class AliceCardSoldier : BBMonoBehavior
{
    private System.Action<int> _collisionCallback;

    private int _soldierLevel;

    private int _trackID;

    private AliceCardSoldierGenerator _generator;

    private AliceBonusGameRoleController _roleController;

    private bool _canCollected = true;

    public AliceBonusGameRoleController RoleController {
        get {

            if (_roleController == null) {
                // Reuses a controller on this object or its children, otherwise adds one to this
                // object.
                _roleController = GetComponentInChildren<AliceBonusGameRoleController> ();

                if (_roleController == null) {
                    _roleController = gameObject.AddComponent<AliceBonusGameRoleController> ();
                }
            }

            return _roleController;
        }
    }

    public void Config (int soldierLevel, System.Action<int> collisionCallback, AliceCardSoldierGenerator generator)
    {
        _soldierLevel = soldierLevel;

        _collisionCallback = collisionCallback;

        _generator = generator;
    }

    private void OnCollisionEnter (Collision collision)
    {
        if (!_canCollected) {
            return;
        }

        if (collision.collider.tag == "bonus_game_hedgehog" || collision.collider.tag == "bonus_game_soldier" || collision.collider.tag == "bonus_game_queen") {
            Game.Instance.SFXController.PlayByName ("soldier_hurt");

            int bonusValue = ConfigAliceBonusGame.BonusTable [_soldierLevel];

            RoleController.ShowBonus (bonusValue, transform.position);

            if (_collisionCallback != null) {
                _collisionCallback (bonusValue);
            }

            // Cleared after the first scoring hit so later collisions award nothing.
            _canCollected = false;
        }
    }

    public void Move (int trackID, int dir)
    {
        _trackID = trackID;

        float endPos = (dir == 0) ? 400 : -400;

        // Speed is drawn from 50 to 100 units per second, so the 400-unit walk takes between 4 and
        // 8 seconds.
        float duration = 400f / Random.Range (50f, 100f);

        Trans.DOLocalMoveX (endPos, duration);
    }
}
