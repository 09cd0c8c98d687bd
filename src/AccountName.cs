/// <summary>
/// Account names; the main menu assigns one as GameAccount.
/// </summary>
public enum AccountName { JalvaNex, GarleTec, BrameFen, TalriZa, BrataLio, SelvaLin, RenbeBex }
