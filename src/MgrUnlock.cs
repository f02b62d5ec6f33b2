using System;

/// <summary>
/// Gate of the paid content: everything locked belongs to the product "FullGame".
/// </summary>
public class MgrUnlock {
    /// <summary>
    /// True when the full game is bought (no callback runs then). Otherwise asks the store and
    /// returns false; the store's answer runs onUnlocked if paid, onCancel if not.
    /// </summary>
    public bool CheckUnlock(Action onUnlocked, Action onCancel = null) {
        if (Store.IsBought("FullGame")) {
            return true;
        }
        Store.Buy("FullGame", paid => {
            Action done = paid ? onUnlocked : onCancel;
            if (done != null) {
                done();
            }
        });
        return false;
    }
}
