/*
 * Keeps each table's selected karma type and karma fill in arrays on cMasterPrefs indexed by table
 * id, with "current table" variants that use cMasterPrefs.TableId. Types are forced into the
 * table's allowed range on both read and write, while fill is clamped to 0..100 only when read.
 */
using UnityEngine;

public static class cTableCurrentKarmas {
    public static int GetKarmaTypeForTable(int tableId) {
        int karmaType = cMasterPrefs.Instance.TablesSelectedkarmaTypes[tableId];
        return GetValidatedKarmaTypeForTable(tableId, karmaType);  
    }

    public static int GetKarmaTypeForCurrentTable() {
        return GetKarmaTypeForTable(cMasterPrefs.Instance.TableId);
    }

    private static int GetValidatedKarmaTypeForTable(int tableId, int karmaType) {
        // The main table allows types 1 to 5 and falls back to 4; jungle allows 6 to 10 and falls
        // back to 6. Example: 0 on the main table becomes 4, and 3 on jungle becomes 6. Other
        // table ids pass through unchanged.
        if (tableId == cMasterPrefs.TABLE_ID_MAIN) {
            //First table powers
            if (karmaType < 1 || karmaType > 5) {
                karmaType = 4;
            }
        }
        if (tableId == cMasterPrefs.TABLE_ID_JUNGLE) {
            //second table powers            
            if (karmaType < 6 || karmaType > 10) {
                karmaType = 6;
            }
        }
        return karmaType;
    }

    public static void SetKarmaTypeForTable(int tableId, int karmaType) {
        int[] kartaTypesArray = cMasterPrefs.Instance.TablesSelectedkarmaTypes;
        kartaTypesArray[tableId] = GetValidatedKarmaTypeForTable(tableId, karmaType);
        // The changed array is assigned back through the property rather than only being changed
        // in place.
        cMasterPrefs.Instance.TablesSelectedkarmaTypes = kartaTypesArray;
    }

    public static void SetKarmaTypeForCurrentTable(int karmaType) {
        SetKarmaTypeForTable(cMasterPrefs.Instance.TableId, karmaType);
    }

     public static float GetKarmaFillForTable(int tableId) {
        float karmaFill = cMasterPrefs.Instance.TablesSelectedkarmaFills[tableId];
        // Example: a stored 130 reads as 100, and -5 reads as 0.
        if (karmaFill < 0) {
            karmaFill = 0;
        } else if (karmaFill > 100) {
            karmaFill = 100;
        }
        return karmaFill;
    }

    public static float GetKarmaFillForCurrentTable() {
        return GetKarmaFillForTable(cMasterPrefs.Instance.TableId);
    }

    public static void SetKarmaFillForTable(int tableId, float karma) {
        float[] kartaFillArray = cMasterPrefs.Instance.TablesSelectedkarmaFills;
        // Stored as given, without clamping.
        kartaFillArray[tableId] = karma;
        cMasterPrefs.Instance.TablesSelectedkarmaFills = kartaFillArray;
    }

    public static void SetKarmaFillForCurrentTable(float karma) {
       SetKarmaFillForTable(cMasterPrefs.Instance.TableId, karma);
    }

    public static void UpdateKarmaFillForTable(int tableId, float delta) {
        // Starts from the clamped value, so with a stored 130 and a delta of -10 the new stored
        // value is 90.
        float karma = GetKarmaFillForTable(tableId);
        SetKarmaFillForTable(tableId, (karma + delta));
    }

    public static void UpdateKarmaFillForCurrentTable(float delta) {
        UpdateKarmaFillForTable(cMasterPrefs.Instance.TableId, delta);
    }
}
