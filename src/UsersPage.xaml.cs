/*
 * Handles the create-user button by passing both password boxes' text to
 * UsersViewModel.CreateAsync. Only a true result clears both boxes, so a failed attempt leaves the
 * entries in place to correct.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class UsersPage : UserControl
{
    public UsersPage()
    {
        InitializeComponent();
    }

    private async void Create_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is not UsersViewModel vm) return;
        if (await vm.CreateAsync(PasswordInput.Password, PasswordConfirmInput.Password))
        {
            PasswordInput.Clear();
            PasswordConfirmInput.Clear();
        }
    }
}
