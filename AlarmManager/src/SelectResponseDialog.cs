/*
 * Asks for a response text, either typed or picked from a list of predefined responses. Picking an
 * item copies its text into the edit box, and each text change turns OK on only when the box is
 * not empty. OK passes the text to onComplete and then closes the dialog.
 */
namespace AlarmManager
{
	using System;
	using System.Collections;
	using Android.App;
	using Android.Content;
	using Android.Text;
	using Android.Widget;

	public sealed class SelectResponseDialog : Dialog
	{
		private readonly EditText _responseText;
		private readonly Button _okButton;
		private readonly ListView _listView;

		public SelectResponseDialog(Context context, IList predefinedResponses, Action<string> onComplete)
			: base(context, Resource.Style.ResponseDialogStyle)
		{
			SetTitle(Resource.String.title_select_response);
			SetContentView(Resource.Layout.AlarmListDialogContent);

			_responseText = FindViewById<EditText>(Resource.Id.responseText);
			_responseText.AfterTextChanged += text_AfterTextChanged;
			_listView = FindViewById<ListView>(Resource.Id.listView);
			_listView.Adapter = new ArrayAdapter(context, Android.Resource.Layout.SimpleListItem1, predefinedResponses);
			_listView.ItemClick += list_ItemClick;
			_okButton = FindViewById<Button>(Resource.Id.okButton);
			// OK starts off disabled because the text box starts empty.
			_okButton.Enabled = false;
			_okButton.Click += (obj, e) =>
			{
				onComplete(_responseText.Text);
				Dismiss();
			};
		}

		private void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			var content = _listView.Adapter.GetItem(e.Position);
			// Setting the text fires AfterTextChanged, which enables OK for a non-empty item.
			_responseText.Text = content.ToString();
		}

		private void text_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			// Recomputed after every edit, so clearing the box disables OK again.
			_okButton.Enabled = !string.IsNullOrEmpty(_responseText.Text);
		}
	}
}
