// Store stand-in: the billing service is not rebuilt. It always answers unpaid; only a test's own call
// (SetPaid) may mark a product bought.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Store {
    static readonly HashSet<string> paid = new HashSet<string>();

    static Store() {
        Host.Resetting += paid.Clear;
    }

    public static bool IsBought(string product) {
        return paid.Contains(product);
    }

    /// <summary>
    /// Asks for the purchase and answers at once.
    /// </summary>
    public static void Buy(string product, Action<bool> done) {
        bool bought = IsBought(product);
        Host.Print?.Invoke("[store] " + product + ": " + (bought ? "paid" : "not paid"));
        done(bought);
    }

    internal static void SetPaid(string product, bool bought) {
        if (bought) {
            paid.Add(product);
        } else {
            paid.Remove(product);
        }
    }
}
