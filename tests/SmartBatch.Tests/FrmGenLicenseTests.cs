/*
 * Drives the registration form end to end through the Ui helper. Each test starts FrmGenLicense as
 * the program's main form, fills its boxes, presses buttons and compares the message texts each
 * press brings up. The constructor and Dispose delete license.xml beside the executable, so every
 * test starts with no licence file. The form's static productName is reset through reflection
 * because a static field keeps its value from one form run to the next. The last theory checks
 * EmailAddress on its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlneNo.SmartBatch.SbAdmin;
using Xunit;

namespace AlneNo.SmartBatch.Tests
{
	public class FrmGenLicenseTests : IDisposable
	{
		static readonly string LicenseFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "license.xml");

		public FrmGenLicenseTests()
		{
			File.Delete(LicenseFile);
			typeof(FrmGenLicense).GetField("productName", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, string.Empty);
		}

		public void Dispose()
		{
			File.Delete(LicenseFile);
		}

		static void Run(Action<Form> job, params string[] args)
		{
			Ui.RunMain(typeof(FrmGenLicense), args, job);
		}

		static void Fill(Form form, string supportId, string email, string edition)
		{
			Ui.Find<TextBox>(form, "txtSupportId").Text = supportId;
			Ui.Find<TextBox>(form, "txtContactName").Text = "Kari Nordmann";
			Ui.Find<TextBox>(form, "txtEmail").Text = email;
			Ui.Find<TextBox>(form, "txtPhone").Text = "+47 22 00 00 00";
			Ui.Find<ComboBox>(form, "cbProductEdition").Text = edition;
		}

		static void WriteLicense(DateTime expireDate)
		{
			// The "s" format writes a culture-independent sortable date and time.
			File.WriteAllText(LicenseFile, "<License><ExpireDate>" + expireDate.ToString("s") + "</ExpireDate></License>");
		}

		[Fact]
		public void OpensWithTheProductsTheComputerAndTheNote()
		{
			Run(form => {
				ComboBox products = Ui.Find<ComboBox>(form, "cbProductName");
				Assert.Equal(new[] { "<Select>", "SmartBatch Enterprise", "Remote Agent", "SmartBatch Standard", "SmartBatch Lite", "SmartBatch Web Administrator (client)" }, products.Items.Cast<string>());
				Assert.Equal("SmartBatch Enterprise", products.Text);
				Assert.Equal(Environment.MachineName, Ui.Find<TextBox>(form, "txtComputer").Text);
				Assert.Contains("If you are evalutating SmartBatch", Ui.Find<TextBox>(form, "txtInfo").Text);
				Assert.Equal("Register", form.Text);
			});
			// A command-line argument chooses the product shown at start instead of the first real
			// product.
			Run(form => Assert.Equal("Remote Agent", Ui.Find<ComboBox>(form, "cbProductName").Text), "Remote Agent");
		}

		[Fact]
		public void ValidatesEachFieldInTurn()
		{
			Run(form => {
				ComboBox products = Ui.Find<ComboBox>(form, "cbProductName");
				// Index 0 is the placeholder entry, so the product is the first thing rejected.
				products.SelectedIndex = 0;
				Assert.Equal(new[] { "You must select a product name." }, Ui.Click(form, "btnRegister"));
				products.SelectedIndex = 1;
				// A single space counts as no value, so blank-looking input is rejected too.
				Ui.Find<TextBox>(form, "txtComputer").Text = " ";
				string[] steps = { "Computer Name", "Support Id", "Contact Name", "Contact Email" };
				string[] fields = { "txtComputer", "txtSupportId", "txtContactName", "txtEmail" };
				// Each pass fills only the field just reported, which pins the order of the
				// checks: computer, support id, contact name, email.
				for (int i = 0; i < steps.Length; i++) {
					Assert.Equal(new[] { "You must enter a value for " + steps[i] + "." }, Ui.Click(form, "btnRegister"));
					Ui.Find<TextBox>(form, fields[i]).Text = "x";
				}
				// An email of "x" is present but has no '@', so the format check runs after the
				// presence check and before the phone check.
				Assert.Equal(new[] { "The email address is invalid." }, Ui.Click(form, "btnRegister"));
				Ui.Find<TextBox>(form, "txtEmail").Text = "kari@example.no";
				Assert.Equal(new[] { "You must enter a value for Contact Phone." }, Ui.Click(form, "btnRegister"));
				Ui.Find<TextBox>(form, "txtPhone").Text = "22000000";
				Assert.Equal(new[] { "You must enter a value for Product Edition." }, Ui.Click(form, "btnRegister"));
			});
		}

		[Fact]
		public void LicenseFileDecidesWhetherRegistrationIsNeeded()
		{
			Run(form => {
				Fill(form, "SBDEMO-42", "kari@example.no", "<Select>");
				string edition = "You must enter a value for Product Edition.";
				Assert.Equal(new[] { edition }, Ui.Click(form, "btnRegister"));
				// An expiry in the largest year brings neither evaluation message, and validation
				// goes on to the edition.
				WriteLicense(new DateTime(9999, 12, 31));
				Assert.Equal(new[] { edition }, Ui.Click(form, "btnRegister"));
				// With ten days left, registering is refused as unnecessary before the edition is
				// checked.
				WriteLicense(DateTime.Now.AddDays(10));
				Assert.StartsWith("You do not need to register as the evaluation expiration date is", Ui.Click(form, "btnRegister").Single());
				WriteLicense(DateTime.Now.AddDays(-1));
				Assert.StartsWith("The evaluation period has expired as of", Ui.Click(form, "btnRegister").Single());
				// Changing only the support id brings back the edition message, so the expiry
				// checks depend on the support id as well as on the file.
				Ui.Find<TextBox>(form, "txtSupportId").Text = "ACME-42";
				Assert.Equal(new[] { edition }, Ui.Click(form, "btnRegister"));
			});
		}

		[Fact]
		public void RegisterAsksTheLicensingServiceAndShowsItsRefusal()
		{
			Run(form => {
				// With every field valid the form asks the licensing client, which answers with a
				// refusal naming the support id and product.
				Fill(form, "ACME-42", "kari@example.no", "Enterprise");
				string message = Ui.Click(form, "btnRegister").Single();
				Assert.StartsWith("Registration was not successful.", message);
				Assert.Contains("refused support id ACME-42 for SmartBatch Enterprise", message);
				// The progress bar has moved and both buttons are enabled again after the answer,
				// so the form recovers from a refusal.
				Assert.True(Ui.Find<ProgressBar>(form, "pb").Value > 0);
				Assert.True(Ui.Find<Button>(form, "btnRegister").Enabled && Ui.Find<Button>(form, "btnClose").Enabled);
				// The empty customer name box takes the support id, and a refusal writes no
				// licence file.
				Assert.Equal("ACME-42", Ui.Find<TextBox>(form, "txtCustomerName").Text);
				Assert.False(File.Exists(LicenseFile));
			});
		}

		[Fact]
		public void CloseEndsTheProgram()
		{
			// Captured so that, after Run returns, the test can check that Close disposed the form
			// and left no form open.
			Form closed = null;
			Run(form => {
				Ui.Click(form, "btnClose");
				closed = form;
			});
			Assert.True(closed.IsDisposed);
			Assert.Empty(Application.OpenForms.Cast<Form>());
		}

		[Theory]
		[InlineData("kari@example.no", true)]
		[InlineData("kari.example.no", false)]
		[InlineData("@example.no", false)]
		[InlineData("kari@ola@example.no", false)]
		[InlineData("kari nordmann@example.no", false)]
		[InlineData("kari@localhost", false)]
		[InlineData("kari@example.", false)]
		public void EmailAddressIsValidOnlyForAPlainAddress(string address, bool valid)
		{
			// Traced through IsValid: an address without '@', with '@' at index 0 or with two '@'
			// fails first; one with a space fails on the space; a domain without a dot or ending
			// in a dot fails last.
			Assert.Equal(valid, new EmailAddress(address).IsValid);
		}
	}
}
