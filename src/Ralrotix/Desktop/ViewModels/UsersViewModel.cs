using System.Collections.ObjectModel;
using System.Security.Cryptography;
using CommunityToolkit.Mvvm.ComponentModel;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

public partial class UsersViewModel(DataStore store) : ObservableObject
{
    [ObservableProperty] private string userName = "";
    [ObservableProperty] private string? error;
    public ObservableCollection<User> Users => store.Users;

    /// <summary>Adds the user with a salted PBKDF2-SHA256 hash ("salt:hash", Base64); false with Error when refused.</summary>
    public async Task<bool> CreateAsync(string password, string confirm)
    {
        var name = UserName.Trim();
        // Checks run in this order and the first failure sets Error. Names compare exactly and
        // case-sensitively. Passwords are not trimmed; only blank ones are refused.
        Error = name.Length == 0 ? "أدخل اسم المستخدم"
            : Users.Any(u => u.Name == name) ? "اسم المستخدم موجود"
            : string.IsNullOrWhiteSpace(password) ? "أدخل كلمة المرور"
            : password != confirm ? "كلمتا المرور غير متطابقتين"
            : null;
        if (Error is not null) return false;
        // A fresh 16-byte salt per user makes equal passwords hash differently.
        var salt = RandomNumberGenerator.GetBytes(16);
        // Verification must use the same 100,000 iterations, SHA-256 and 32-byte length.
        var hash = Rfc2898DeriveBytes.Pbkdf2(password, salt, 100_000, HashAlgorithmName.SHA256, 32);
        Users.Add(new(name, $"{Convert.ToBase64String(salt)}:{Convert.ToBase64String(hash)}"));
        UserName = "";
        await store.SaveAsync();
        return true;
    }
}
